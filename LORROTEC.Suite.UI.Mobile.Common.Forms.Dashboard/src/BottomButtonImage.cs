namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Dashboard
{
    /// <summary>
    /// Bottom buttons of the dashboard, by their position in the bottom menu (BasePage finds a
    /// button by its index).
    /// </summary>
    public enum BottomButtonImage
    {
        Back = 0,
        Upload = 1,
        Next = 2,
        Menu = 3
    }
}
