namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Class of a meter type (ID_METER_TYPE_CLASS), read from a location's values.
    /// </summary>
    public enum MeterTypeClass
    {

    }
}
