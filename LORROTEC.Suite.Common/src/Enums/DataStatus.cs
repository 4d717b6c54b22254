namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// State of a stored value, kept in the STATUS column as bit flags. Original is the value as
    /// read; Data marks a value held as data; the two write-command bits tell how the last write to the
    /// device ended and are cleared together when the value is written again.
    /// </summary>
    [System.Flags]
    public enum DataStatus
    {
        Original = 0,
        Data = 1,
        WriteCommandSuccessful = 2,
        WriteCommandFailed = 4
    }
}
