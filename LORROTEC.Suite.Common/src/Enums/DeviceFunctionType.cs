namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Function of a device configuration profile.
    /// </summary>
    public enum DeviceFunctionType
    {
        Schedule
    }
}
