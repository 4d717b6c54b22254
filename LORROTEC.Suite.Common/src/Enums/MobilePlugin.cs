namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// The plugins the mobile app can run. Empty means no plugin is chosen. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum MobilePlugin
    {
        Empty,
        None,
        Jalsarel,
        LocationList,
        eSitaInstallationSwaap
    }
}
