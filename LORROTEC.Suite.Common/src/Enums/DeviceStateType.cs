namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// States of a device (ID_DEVICE_STATE_TYPE).
    /// </summary>
    public static class DeviceStateType
    {
        /// <summary>
        /// MtInStock: the device is in stock; MtInstalled: it is installed at a location. The code
        /// states no ids, so the members keep their declared order.
        /// </summary>
        public enum Value
        {
            MtInStock,
            MtInstalled
        }
    }
}
