using System;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils
{
    public class ApplicationParams
    {
        /// <summary>
        /// Environment variable that names the DBCollector server address; when it is not set
        /// the app uses App.DBCollectorUrl.
        /// </summary>
        public const string DBCollectorUrlVariable = "LORROTEC_DBCOLLECTOR_URL";

        public static TimeSpan ServiceSleepTime
        {
            // A new five-minute interval is built on each read; every caller gets an equal value.
            get { return new TimeSpan(0, 5, 0); }
        }

        /// <summary>
        /// Address of the DBCollector service every UserSession of the app is built with.
        /// </summary>
        public static string DBCollectorUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable(DBCollectorUrlVariable);
                return string.IsNullOrWhiteSpace(url) ? App.DBCollectorUrl : url;
            }
        }
    }
}
