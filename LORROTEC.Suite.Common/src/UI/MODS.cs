namespace LORROTEC.Suite.UI
{
    /// <summary>
    /// Modules and their parts (written LORROTEC.Suite.UI.MODS where it is qualified). The values are the ids of the permissions (activities) that guard
    /// them; the code states none, so the members keep their declared order.
    /// </summary>
    public static class MODS
    {
        public static class UI
        {
            /// <summary>
            /// Base-data screens of the SMS and e-mail notifications.
            /// </summary>
            public enum BaseData
            {
                SmsEmailNotificationsIssues,
                SmsEmailNotificationsIssuesDistributors,
                SmsEmailNotificationsIssuesIssueType,
                SmsEmailNotificationsLocations,
                SmsEmailNotificationsLocationsDistributors,
                SmsEmailNotificationsPackages,
                SmsEmailNotificationsRoutes,
                SmsEmailNotificationsShippinglistDistributors,
                SmsEmailNotificationsTasks,
                SmsEmailNotificationsTasksDistributors
            }
        }
    }
}
