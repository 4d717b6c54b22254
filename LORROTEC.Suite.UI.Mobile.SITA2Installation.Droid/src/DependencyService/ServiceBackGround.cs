/*
 * Hosts a background loop inside an Android service that also implements IServiceBackGround. Each
 * pass logs a wake-up, calls EVAService.Save, then sleeps for ApplicationParams.ServiceSleepTime.
 * OnStartCommand, either called by Android or reached through RunService, calls CreatService,
 * which starts the loop thread once per process because the thread is held in a static field.
 * RunService wakes a running loop early, and StopService ends it by clearing that field before
 * signalling. isStarted and startTime belong to each instance, while the thread is shared.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Intent = Android.Content.Intent;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid;
using System;
using System.Threading;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Service;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    [Android.App.Service]
    public class ServiceBackGround : Android.App.Service, IServiceBackGround
    {
        NotificationManager notificationManager;
        private Timer timer;

        private DateTime startTime;
        private bool isStarted;
        ManualResetEvent resetEvent;

        /// <summary>
        /// Static, so only one loop runs per process. The loop keeps going while this field still
        /// points at its own thread.
        /// </summary>
        private static Thread backGroundThread;
        
        public override void OnCreate()
        { 
            base.OnCreate();
        }

        public override IBinder OnBind(Intent intent)
        {
            notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
            // Returning null means clients cannot bind to this service; the call only fetches the
            // notification manager.
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            startTime = DateTime.UtcNow;
            MobileLogger.Log(EventID.Views.EvaService.CreatService);
            CreatService();
            MobileLogger.Log(EventID.Views.EvaService.StartService, startTime);

            isStarted = true;
            // NotSticky tells Android not to recreate the service after its process is killed.
            return StartCommandResult.NotSticky;
        }

        public override void OnDestroy()
        {
            timer?.Dispose();
            timer = null;

            isStarted = false;

            var duration = DateTime.UtcNow.Subtract(startTime);
            MobileLogger.Log(EventID.Views.EvaService.ServiceStop, DateTime.UtcNow, duration);

            base.OnDestroy();
        }
        /// <summary>
        /// Does the same work as one loop pass, using the signature that a Timer callback needs.
        /// </summary>
        private void HandleTimerCallback(object state)
        {
            TimeSpan duration = DateTime.UtcNow.Subtract(startTime);

            MobileLogger.Log(EventID.Views.EvaService.ServiceWakeUp, DateTime.UtcNow);
            EVAService.Save();
        }
        private void CreatNotification()
        {
            try
            {
                Notification.Builder builder = new Notification.Builder(this);
                builder.SetContentTitle(TranslateExtension.ResourceManager.GetString("Alert"));
                Notification notification = builder.Build();
                // NoClear keeps the user from dismissing the notification. Posting with ID 0
                // replaces any earlier notification with that ID.
                notification.Flags = NotificationFlags.NoClear;
                if (notificationManager == null)
                {
                    notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                }
                notificationManager.Notify(0, notification);
            }
            catch (Exception) { }
        }
        private void StartServiceInForeground()
        {
            var startServiceIntent = new Intent();
            // Calls OnStartCommand directly with an empty intent and start ID 0; Android itself is
            // not asked to start the service.
            OnStartCommand(startServiceIntent, StartCommandFlags.Redelivery, 0);
            GenerateNotification(); 
        }

        private void GenerateNotification()
        {
        }
        private void CreatService()
        {
            if (backGroundThread != null)
            {
                return;
            }

            MobileLogger.Log(EventID.Views.EvaService.CreatService);
            resetEvent = new ManualResetEvent(false);
            backGroundThread = new Thread(
                new ThreadStart(() =>
                {
                    // The loop runs until StopService clears backGroundThread. Exceptions are
                    // swallowed so one failed save does not end it.
                    while (backGroundThread == Thread.CurrentThread)
                    {
                        try
                        {
                            TimeSpan duration = DateTime.UtcNow.Subtract(startTime);

                            MobileLogger.Log(EventID.Views.EvaService.ServiceWakeUp, DateTime.UtcNow);
                            EVAService.Save();
                            // Pause for a moment to provide a delay 
                            resetEvent.WaitOne(ApplicationParams.ServiceSleepTime);
                            resetEvent.Reset();
                        }
                        catch (Exception)
                        {
                            // Waits the same period after a failure so that errors do not turn the
                            // loop into a busy spin.
                            resetEvent.WaitOne(ApplicationParams.ServiceSleepTime);
                            resetEvent.Reset();
                        }
                    }
                }));

            startTime = DateTime.UtcNow;
            MobileLogger.Log(EventID.Views.EvaService.StartService, startTime);
            isStarted = true;
            backGroundThread.Start();
        }

        void IServiceBackGround.RunService()
        {
            if (!isStarted)
            {
                StartServiceInForeground();
            }
            else
            {
                MobileLogger.Log(EventID.Views.EvaService.ServiceRunning);
                // Waking the loop makes it save at once instead of after the rest of its sleep.
                if (resetEvent != null)
                    resetEvent.Set();
            }
        }

        void IServiceBackGround.RestartService()
        {
            if (!isStarted)
            {
                return;
            }

            MobileLogger.Log(EventID.Views.EvaService.RestartService);
            // backGroundThread is not cleared here, so CreatService returns early and the existing
            // loop keeps running. Only startTime, isStarted and the log entries are renewed.
            OnDestroy();
            StartServiceInForeground();

        }
       
        void IServiceBackGround.StopService()
        {
            if (isStarted == true)
            {
                // Cleared before the event is set, so the woken loop sees the mismatch and exits
                // instead of saving again.
                backGroundThread = null;
                resetEvent?.Set();
                OnDestroy();
            }
        }
    }
}
