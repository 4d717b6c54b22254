namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// The application module an entry or a setting belongs to. The numeric value is the module id
    /// (ID_MODULE) of the MODULE table. Unknown means "not set".
    /// </summary>
    public enum Module
    {
        Unknown,
        None,
        NA,
        TL_NONE,
        IMRWEB,
        Import,
        MOBILE_DEVICE,
        SITA2Installation
    }
}
