namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Basic Suite interface so that each item knows and can handle its data for BLL
    /// </summary>
    public interface IOpData : IOpChangeState
    {
        /// <summary>
        /// Object that holds the information
        /// </summary>
        long IdData
        {
            // Inherits OpState from IOpChangeState, so every data item carries its own edit state
            // next to its value.
            get;
            set;
        }

        /// <summary>
        /// Data Type of the object, so that more sets of data can exist
        /// </summary>
        long IdDataType
        {
            // Together with IdData, distinguishes several sets of data of the same object.
            get;
            set;
        }

        /// <summary>
        /// Preferred index number of the item
        /// </summary>
        int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Actual value of the piece of data (usually string, numbers use specialized classes)
        /// </summary>
        object Value
        {
            // Typed as object, so callers must cast and check the runtime type before use.
            get;
            set;
        }

        /// <summary>
        /// Raw information, that is also referenced
        /// </summary>
        object ReferencedObject
        {
            get;
            set;
        }
    }
}
