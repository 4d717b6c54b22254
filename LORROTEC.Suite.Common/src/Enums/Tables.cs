namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Tables a view can read. Members are parsed from table names, so each member is named as its table.
    /// </summary>
    public enum Tables
    {
        None
    }
}
