namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Business modules whose permissions an operator can hold. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum BusinessModule
    {
        MPS,
        LocationWithoutServiceOrder
    }
}
