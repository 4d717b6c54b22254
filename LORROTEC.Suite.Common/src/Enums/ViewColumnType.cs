namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Type of a view column (ID_VIEW_COLUMN_TYPE). None means not set.
    /// </summary>
    public enum ViewColumnType
    {
        None
    }
}
