namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Permissions tested with OpOperator.HasPermission; each value is the id of the activity that
    /// grants it.
    /// </summary>
    public static class OpPermission
    {
        public static class Permission
        {
            /// <summary>
            /// Adding a new tank (meter) on a location; the tank list tests the same activity (22).
            /// </summary>
            public const int InstallationNewMeters = 22;
        }
    }
}
