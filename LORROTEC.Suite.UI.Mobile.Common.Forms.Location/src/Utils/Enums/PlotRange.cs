/*
 * Lists the selectable chart time ranges.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums
{
    public enum PlotRange
    {
        Default,
        Week,
        Month,
        ThreeMonths
    }
}
