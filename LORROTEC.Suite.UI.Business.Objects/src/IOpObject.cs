namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Interface trying to unify access to various objects in the Business Layer
    /// </summary>
    /// <typeparam name="DLT"></typeparam>
    public interface IOpObject<DLT> where DLT : IOpDataProvider, IOpData, new()
    {
        /// <summary>
        /// Unique Key of the object
        /// </summary>
        object IdObject
        {
            // Typed as object, so the key may be of any type and comparisons must not assume a
            // numeric id.
            get;
            set;
        }

        /// <summary>
        /// List of data items that belong to the object
        /// </summary>
        OpDataList<DLT> DataList
        {
            // DLT must implement IOpDataProvider and IOpData and have a public parameterless
            // constructor, so data items can be created and cloned generically.
            get;
            set;
        }

        /// <summary>
        /// String used to format output in records
        /// </summary>
        string CustomFormatString
        {
            get;
            set;
        }
    }
}
