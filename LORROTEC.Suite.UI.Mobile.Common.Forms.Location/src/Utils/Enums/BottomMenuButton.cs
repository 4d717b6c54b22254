/*
 * Lists the four bottom menu buttons.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums
{
    public enum BottomMenuButton
    {
        Exit,
        Map,
        Settings,
        Search
    }
}
