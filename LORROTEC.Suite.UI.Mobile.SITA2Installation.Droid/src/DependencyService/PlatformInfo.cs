/*
 * Answers two platform queries: whether both location permissions are granted, and what the
 * installed package's version name is.
 */
using Android.OS;
using Android.Support.V4.App;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.SITA2Installation;
using System;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    public class PlatformInfo : IPlatformInfo
    {
        public bool CheckIfLocationPermissionsGranted()
        {
            // We need to check if we have the location permission before we can proceed:
            if (Build.VERSION.SdkInt < Build.VERSION_CODES.M)
            {
                // Below Android 6.0 (API 23), permissions are granted at install time, so no
                // runtime check is needed.
                return true;
            }
            else
            {
                bool granted = true;
                string[] permissions = new string[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation };
                foreach (string permission in permissions)
                {
                    // The &= keeps granted true only if coarse and fine location are both granted.
                    granted &= MainActivity.CurrentActivity.CheckSelfPermission(permission) == Android.Content.PM.Permission.Granted;
                }
                return granted;
            }
        }
        public string GetApplicationVersion()
        {
            string version = string.Empty;

            // Any null link in the chain, such as a missing context, leaves version null, and the
            // method then returns an empty string.
            version = Forms.Context?.PackageManager?.GetPackageInfo(Forms.Context.PackageName, 0)?.VersionName;

            if (string.IsNullOrEmpty(version))
                return string.Empty;

            return version.Trim();
        }

    }
}
