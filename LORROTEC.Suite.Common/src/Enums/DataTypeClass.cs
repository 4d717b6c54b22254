namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Class of a data type (ID_DATA_TYPE_CLASS): how its values are stored and checked. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum DataTypeClass
    {
        Integer,
        Decimal,
        Text,
        PhysicalInteger,
        PhysicalFloat,
        PhysicalDecimal,
        ANALOG,
        ANALOG_AVG,
        ANALOG_LCL
    }
}
