namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Data types of the objects shown with a location on the map (customer, location, its
    /// equipment and work order). The values are data type ids (ID_DATA_TYPE); the code states none,
    /// so they are numbered in declared order in the range of the DataType constants that have no
    /// stated id, after them.
    /// </summary>
    public enum DataUIDataType : long
    {
        CUSTOMER = 900201,
        LOCATION,
        EQUIPMENT_INFORMATION,
        EQUIPMENT_CONTRACT_MAINTENANCE,
        EQUIPMENT_METER,
        EQUIPMENT_DEVICE,
        WORK_ORDER
    }
}
