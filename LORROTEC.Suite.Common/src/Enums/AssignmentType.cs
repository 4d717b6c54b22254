namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Kind of assignment of a device (ASSIGNMENT_TYPE reference). The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum AssignmentType
    {
        METER
    }
}
