namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Status of a package on its way from order to completion. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum PackageStatus
    {
        New,
        NewOrder,
        Ordered,
        Sent,
        Distributed,
        Accepted,
        ToCompletion,
        InCompletion,
        Wrong,
        Removed
    }
}
