namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Kind of chart series.
    /// </summary>
    public enum ChartType
    {
        Spline,
        Column,
        Line
    }
}
