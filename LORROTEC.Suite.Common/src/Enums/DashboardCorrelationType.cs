namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// How far a dashboard item follows the selected object.
    /// </summary>
    public enum DashboardCorrelationType
    {
        Full_subtree
    }
}
