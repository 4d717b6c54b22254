namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Values of a location. The value is the data type id (ID_DATA_TYPE) the value is stored under; the code states none, so the members keep their declared order.
    /// </summary>
    public enum LocationDataTypes
    {
        ValidationPeriod
    }
}
