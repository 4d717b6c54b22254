namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Status of a calibration session (stored as its number).
    /// </summary>
    public enum CalibrationStatus
    {

    }
}
