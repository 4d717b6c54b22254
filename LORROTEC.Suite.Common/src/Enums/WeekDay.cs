namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Days of a schedule. Sunday is 1 and Saturday 7, the order of the schedule bit mask
    /// (0x1 = Sunday, 0x2 = Monday, ...). Everyday stands for the whole week.
    /// </summary>
    public enum WeekDay
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 3,
        Wednesday = 4,
        Thursday = 5,
        Friday = 6,
        Saturday = 7,
        Everyday = 8
    }
}
