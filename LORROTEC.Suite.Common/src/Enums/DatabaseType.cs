namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Database a view definition is meant for. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum DatabaseType
    {
        SQLiteNET,
        POS
    }
}
