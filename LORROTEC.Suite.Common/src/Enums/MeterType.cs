namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Type of a meter (ID_METER_TYPE). The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum MeterType
    {
        Tank
    }
}
