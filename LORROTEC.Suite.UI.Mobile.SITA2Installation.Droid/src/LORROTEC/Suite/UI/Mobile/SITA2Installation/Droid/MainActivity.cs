/*
 * MainActivity is the Android launcher activity that starts the Xamarin.Forms app and hosts its
 * platform hooks. OnCreate sets the toolbar and tab layouts, initializes the renderers and Forms,
 * registers the platform service implementations with DependencyService, loads App, subscribes
 * exception logging and, on Android M or later, requests runtime permissions. On each resume,
 * OnPostResume reads routing extras from the launching intent and forwards a password reset route
 * to shared code through MessagingCenter via SendMessage. Permission results are handed on to
 * Plugin.Permissions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using FFImageLoading.Forms.Droid;
using Xamarin.Forms;
using Plugin.Permissions;
using Plugin.CurrentActivity;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls.Droid;


namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid
{
    [Activity(Label = "LORROTEC Elise", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {

        #region Properties
        public static Activity CurrentActivity { get; private set; }
        #endregion

        #region Overrided Methods
        protected override void OnCreate(Bundle bundle)
        {
            // These layouts are assigned before base.OnCreate, which builds the app compat toolbar
            // and tab bar from them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);
            
            CheckBoxRenderer.Init();
            CachedImageRenderer.Init(true);  
            Forms.Init(this, bundle);
            Assembly.Load(typeof(CarouselView).FullName);

            new Common.Core.Utils.NCalcExpressionEvaluator().Evaluate("1+1");
            DependencyService.Register<FileManagement>();
            DependencyService.Register<NLogManager>();
            DependencyService.Register<RegionInfoImplementation>();
            DependencyService.Register<SQLiteWrapper>();
            DependencyService.Register<PathEVA>();
            DependencyService.Register<PlatformInfo>();
            DependencyService.Register<BarcodeScanner>();
            DependencyService.Register<ImageResizer>();
            DependencyService.Register<ScreenshotManager>();
            // The screenshot of a reported exception (ServiceQueue.Add) is taken of this activity's window.
            ScreenshotManager.Activity = this;
            DependencyService.Register<ServiceBackGround>();
            DependencyService.Register<SaveFile>();
            DependencyService.Register<LocationManager>();
            DependencyService.Register<GetFile>();
            DependencyService.Register<FileManagement>();
            
            FileManagement fileManagement = new FileManagement();
            // Initializes Plugin.CurrentActivity with this activity before App is loaded, so that
            // plugins built on it can find the foreground activity.
            CrossCurrentActivity.Current.Init(this, bundle);

            LoadApplication(new App());
            
            // Faulted tasks whose exceptions are never awaited or read are logged here instead of
            // being lost.
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

            // Java-side unhandled exceptions are routed to
            // AndroidEnvironment_UnhandledExceptionRaiser.
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;

            // The static property is only set after LoadApplication, so code that reads it earlier
            // sees null or a previous instance.
            CurrentActivity = this;

            // Permissions for Android M
            if (Build.VERSION.SdkInt >= Build.VERSION_CODES.M)
            {
                String[] permissions =
                {
                    Android.Manifest.Permission.AccessCoarseLocation,
                    Android.Manifest.Permission.AccessFineLocation,
                    Android.Manifest.Permission.ReadExternalStorage,
                    Android.Manifest.Permission.WriteExternalStorage,
                    Android.Manifest.Permission.Camera
                };
                foreach (string permission in permissions)
                {
                    if (CheckCallingPermission(permission) == Permission.Denied)
                    {
                        // When a checked permission is denied, the request asks for the whole set
                        // with request code 123. The result comes back through
                        // OnRequestPermissionsResult.
                        RequestPermissions(permissions, 123);
                    }
                }
            }

        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            MobileLogger.Log(EventID.Core.Exception, e.Exception);
        }

        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            // Marking the throwable as handled keeps it from propagating further once it has been
            // logged.
            e.Handled = true;

            MobileLogger.Log(EventID.Core.Exception, e.Exception);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            // Extras are present when the activity was launched with routing data, for example a
            // reset token.
            if (Intent.Extras != null)
            {
                string routeTo = Intent.Extras.GetString(FieldName.ROUTE_TO.ToString());
                string resetToken = Intent.Extras.GetString(FieldName.NOTIFIED_TOKEN.ToString());

                // Only the exact, case-sensitive value RESET_PASSWORD is routed. Any other value
                // is just cleared below.
                if (routeTo != null && routeTo.Equals("RESET_PASSWORD"))
                {
                    Common.Core.Utils.Intent bundle = new Common.Core.Utils.Intent();
                    bundle.AddValue(FieldName.RESET_PASSWORD_TOKEN, resetToken);
                    SendMessage(MessageSource.ROUTE_TO_RESET_PASSWORD_VIEW, bundle);
                    Intent.RemoveExtra(FieldName.NOTIFIED_TOKEN.ToString());
                }
                // The extras are removed after being read so that a later resume of the same
                // intent does not replay the route.
                Intent.RemoveExtra(FieldName.ROUTE_TO.ToString());
                Intent.RemoveExtra(FieldName.NOTIFIED_TOKEN.ToString());
            }
        }

        /// <summary>
        /// Builds the message payload with messageSource first, followed by args. For example,
        /// SendMessage(ROUTE_TO_RESET_PASSWORD_VIEW, bundle) sends [ROUTE_TO_RESET_PASSWORD_VIEW,
        /// bundle]. It is sent under the message name "MainApp" with MessagingCenter.Instance as
        /// sender, so subscribers must match both. The log shows "&lt;NULL&gt;" when args is null
        /// or empty.
        /// </summary>
        protected void SendMessage(MessageSource messageSource, params object[] args)
        {
            List<object> messageArgs = new List<object>();
            messageArgs.Add(messageSource);
            messageArgs.AddRange(args);
            MobileLogger.Log(EventID.Core.SendingMessage, MobileLogger.Params(messageSource, args != null && args.Length > 0 ? String.Join(", ", args) : "<NULL>"));
            MessagingCenter.Send(MessagingCenter.Instance, "MainApp", messageArgs.ToArray());
        }

        /// <summary>
        /// Forwarding to PermissionsImplementation lets permission requests made through
        /// Plugin.Permissions complete with these results.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        #endregion
    }
}
