// Stand-in for the Plugin.Permissions package (not served here): PermissionsImplementation.Current
// .OnRequestPermissionsResult, called by 019 MainActivity.OnRequestPermissionsResult (`using` also in
// 019 BarcodeScanner). Permissions are granted here, so no request waits for an answer; the answers the
// activity hands on are kept by permission name.
// grantResults is the activity's Android.Content.PM.Permission[]; it is taken as an Array so this
// stand-in does not depend on the Android stand-in.
using System;
using System.Collections.Generic;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        private static readonly Lazy<PermissionsImplementation> instance = new Lazy<PermissionsImplementation>(() => new PermissionsImplementation());

        private readonly Dictionary<string, object> results = new Dictionary<string, object>();

        public static PermissionsImplementation Current => instance.Value;

        /// <summary>
        /// Takes the answers of a permission request: permissions[i] got grantResults[i].
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
            if (permissions == null || grantResults == null)
                return;

            lock (results)
            {
                for (int i = 0; i < permissions.Length && i < grantResults.Length; i++)
                    results[permissions[i]] = grantResults.GetValue(i);
            }
        }
    }
}
