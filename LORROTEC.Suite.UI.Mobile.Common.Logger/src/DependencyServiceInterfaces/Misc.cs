namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    /// <summary>
    /// Values shared between the app and the services it talks to.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Options sent to the DBCollector server when its properties are set up, each followed by
        /// its arguments: GROUP_BY_DATATYPE (the module id), TIMEZONE (the device time zone id and
        /// its kind) and SKIP_NULL_VALUES (no argument). SKIP_NULL_VALUES is 5: the password calls of
        /// MobileDataProvider send it as the literal 5 with its empty argument list. The other two
        /// keep their declared order.
        /// </summary>
        public enum SELECT_OPTION
        {
            GROUP_BY_DATATYPE,
            TIMEZONE,
            SKIP_NULL_VALUES = 5
        }
    }
}
