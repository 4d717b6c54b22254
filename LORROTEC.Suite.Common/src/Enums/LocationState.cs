namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// State of a location. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum LocationState
    {
        New,
        Pending,
        Approved,
        Scheduled,
        Operational,
        Intervention,
        Suspended,
        Unused,
        Deleted,
        Completed
    }
}
