// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts a
// Xamarin.Forms Application. It passes the activity lifecycle on to the Application (start, sleep,
// resume) and the back button to its pages. The pages themselves are shown by the host program.
using System;
using System.Linq;
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        private enum State { None, Create, Start, Resume, Pause, Stop, Restart }

        private State previous = State.None, current = State.None;

        /// <summary>The layout of the tab bar (a Resource.Layout id), read when the activity is created.</summary>
        public static int TabLayoutResource { get; set; }
        /// <summary>The layout of the tool bar (a Resource.Layout id), read when the activity is created.</summary>
        public static int ToolbarResource { get; set; }

        /// <summary>The Application this activity shows, once LoadApplication has run.</summary>
        public Xamarin.Forms.Application FormsApplication { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Change(State.Create);
        }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before LoadApplication.");
            FormsApplication = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Change(State.Start);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            Change(State.Restart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Change(State.Resume);
        }

        protected override void OnPause()
        {
            base.OnPause();
            Change(State.Pause);
        }

        protected override void OnStop()
        {
            base.OnStop();
            Change(State.Stop);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [global::Android.Runtime.GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// The top modal page, then the main page, may handle the back button; otherwise a modal page
        /// is closed, and with none left the activity finishes.
        /// </summary>
        public override void OnBackPressed()
        {
            Page main = FormsApplication?.MainPage;
            if (main == null)
            {
                base.OnBackPressed();
                return;
            }
            Page modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
                return;
            }
            if (!main.SendBackButtonPressed())
                base.OnBackPressed();
        }

        private void Change(State next)
        {
            previous = current;
            current = next;
            if (FormsApplication == null)
                return;
            if (previous == State.Create && current == State.Start)
                FormsApplication.SendStart();
            else if (previous == State.Restart && current == State.Start)
                FormsApplication.SendResume();
            else if (previous == State.Pause && current == State.Stop)
                FormsApplication.SendSleep();
        }
    }
}
