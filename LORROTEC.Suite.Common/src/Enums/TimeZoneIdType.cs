namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Kind of time zone id sent to the server; N0_Ana is a time zone id as the device names it.
    /// </summary>
    public enum TimeZoneIdType
    {
        N0_Ana
    }
}
