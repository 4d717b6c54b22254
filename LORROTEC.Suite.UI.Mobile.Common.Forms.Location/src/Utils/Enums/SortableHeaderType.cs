/*
 * Lists the four columns a location list can be sorted by.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums
{
    public enum SortableHeaderType
    {
        FuelLevel,
        LocationName,
        LastReadoutDate,
        LocationStatus
    }
}
