namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Enumerations shared by the archive (data warehouse) objects.
    /// </summary>
    public static class CommonEnums
    {
        /// <summary>
        /// Class of an archived value (ID_DATA_TYPE_CLASS): Analog is a real number, AnalogDecimal a
        /// decimal, Digital an integer, State a text, Boolean a flag, and Time, Date and DateTime a
        /// point in time. The code states no ids, so the members keep their declared order.
        /// </summary>
        public enum DataTypeClass
        {
            Analog,
            AnalogDecimal,
            Digital,
            State,
            Boolean,
            Time,
            Date,
            DateTime
        }
    }
}
