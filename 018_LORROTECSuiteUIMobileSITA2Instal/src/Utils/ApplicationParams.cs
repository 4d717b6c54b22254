using System;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils
{
    public class ApplicationParams
    {
        public static TimeSpan ServiceSleepTime
        {
            // A new five-minute interval is built on each read; every caller gets an equal value.
            get { return new TimeSpan(0, 5, 0); }
        }
    }
}
