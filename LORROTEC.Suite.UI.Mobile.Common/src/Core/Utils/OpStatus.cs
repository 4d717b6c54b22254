namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Status a newly entered data value is created with (OpData.Status); members carry no explicit
    /// numbers, as the code states none.
    /// </summary>
    public enum OpStatus
    {
        Enabled,
    }
}
