namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Text alignment in a dashboard grid.
    /// </summary>
    public enum TextAlign
    {
        TT_CENTER
    }
}
