// Stand-in for the Plugin.CurrentActivity package (not served here): CrossCurrentActivity.Current.Init,
// called by 019 MainActivity.OnCreate with the activity and its bundle (`using` also in 019 BarcodeScanner
// and LocationManager). The activity and bundle are taken as objects so this stand-in does not depend on
// the Android stand-in.
using System;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        private static readonly Lazy<CrossCurrentActivity> instance = new Lazy<CrossCurrentActivity>(() => new CrossCurrentActivity());

        public static CrossCurrentActivity Current => instance.Value;

        /// <summary>
        /// The activity given to Init: the app's current activity.
        /// </summary>
        public object Activity { get; set; }

        public void Init(object activity, object bundle)
        {
            Activity = activity ?? throw new ArgumentNullException(nameof(activity));
        }
    }
}
