namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Where the navigation bar title sits. Only FullWidthCenter uses the single-column layout;
    /// the others use the two-column layout with icons on both sides.
    /// </summary>
    public enum Alignment
    {
        Left,
        Right,
        Center,
        FullWidthCenter,
        Start
    }
}
