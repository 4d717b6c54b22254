using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Interface specifying that the object is able to return object description
    /// or translated object description
    /// </summary>
    public interface IOpDescription
    {
        /// <summary>
        /// Returns object description or translated description
        /// </summary>
        /// <returns>Description</returns>
        string GetDescription(CultureInfo cultureInfo = null);
    }
}
