using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Interface that must be implemented for any objects allowed to be used in fil ter
    /// </summary>
    public interface IReferenceType : IOpDescription
    {
        /// <summary>
        /// Returns type of reference that object represents, so that filter is able to 
        /// distinguish which property represents this.
        /// </summary>
        /// <returns>Value from enumeration ReferenceType</returns>
        ReferenceType GetReferenceType();

        /// <summary>
        /// Returns key that the databse needs for query
        /// </summary>
        /// <returns>Database key value</returns>
        object GetReferenceKey();

        /// <summary>
        /// Returns value that is "shown" to the user
        /// </summary>
        /// <returns>Visible value</returns>
        object GetReferenceValue();
    }
}
