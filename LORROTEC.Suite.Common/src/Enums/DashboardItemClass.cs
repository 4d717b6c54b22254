namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Kind of item shown on a dashboard.
    /// </summary>
    public enum DashboardItemClass
    {
        Normal,
        Card,
        Chart,
        Map,
        Tile,
        TP_GAUGE,
        TP_GRID
    }
}
