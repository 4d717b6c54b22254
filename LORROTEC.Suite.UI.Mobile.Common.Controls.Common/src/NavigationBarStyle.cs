namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Which of the navigation bar grids is shown. CustomView shows neither built-in grid.
    /// </summary>
    public enum NavigationBarStyle
    {
        OneColumnGrid,
        TwoColumnGrid,
        CustomView
    }
}
