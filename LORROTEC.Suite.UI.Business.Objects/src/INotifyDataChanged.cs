namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Enumeration handled when data are changed
    /// </summary>
    public enum NotifyType
    {
        /// <summary>
        /// Default first member, so an uninitialised NotifyType reads as Unknown rather than as a
        /// real change kind.
        /// </summary>
        Unknown, // unknown
        Insert, // insert new record
        Update, // update existing records
        Delete // delete records
    }

    /// <summary>
    /// Interface that is to be implemented by classes that need to notify
    /// the BLL about the chnges of the internal data they maintain.
    /// </summary>
    public interface INotifyDataChanged
    {
        /// <summary>
        /// The event to be implemented by classes that notify the main 
        /// BLL that one of the collection that was created and passed to
        /// OpObjectFinder is about to be changed
        /// </summary>
        event DataChangedEventHandler DataChanged;
    }
}
