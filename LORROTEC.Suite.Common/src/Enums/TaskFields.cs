namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Fields of a task as they are keyed in its dynamic values (the number, as text). The value is the data type id (ID_DATA_TYPE) the value is stored under; the code states none, so the members keep their declared order.
    /// </summary>
    public enum TaskFields
    {
        Location,
        TaskType
    }
}
