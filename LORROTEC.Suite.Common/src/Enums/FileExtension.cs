namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Extension of an attached file.
    /// </summary>
    public enum FileExtension
    {
        png
    }
}
