namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Interface specifying that the object is able to return clone with references
    /// and also assign references correctly after clone. This is mainly used for objects that 
    /// otherwise do not use object references.
    /// </summary>
    public interface IOpDataProvider
    {
        /// <summary>
        /// Gets a clone of the object, in which the references are changed appropriately to the
        /// indicated dataProvider
        /// </summary>
        /// <param name="dataProvider">New DataProvider to which the references should pe pointed</param>
        /// <returns>Clone object</returns>
        object Clone(IDataProvider dataProvider = null);

        /// <summary>
        /// Assigns appropriate object references after processing of recieved objects.
        /// </summary>
        /// <param name="dataProvider">dataProvider to which the references should be assigned to</param>
        void AssignReferences(IDataProvider dataProvider);
    }
}
