// Stand-in for Android.App.Service and notifications of Mono.Android.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
    }

    [Flags]
    public enum NotificationFlags
    {
        ShowLights = 1,
        OngoingEvent = 2,
        Insistent = 4,
        OnlyAlertOnce = 8,
        AutoCancel = 16,
        NoClear = 32,
        ForegroundService = 64,
    }

    public class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; private set; }
        public string ContentText { get; private set; }
        public NotificationFlags Flags { get; set; }

        public override string ToString() => string.IsNullOrEmpty(ContentText) ? ContentTitle : ContentTitle + ": " + ContentText;

        public class Builder : Java.Lang.Object
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context) { }

            public Builder SetContentTitle(string title)
            {
                notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.ContentText = text;
                return this;
            }

            public Notification Build() => notification;
        }
    }

    /// <summary>The status bar: notifications by id, with an event the screen shows them by.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        private readonly Dictionary<int, Notification> active = new Dictionary<int, Notification>();

        public static event EventHandler<Notification> Posted;

        public void Notify(int id, Notification notification)
        {
            lock (active)
                active[id] = notification;
            Posted?.Invoke(this, notification);
        }

        /// <summary>
        /// Only forgets the id: no event is raised, so a screen showing the notification from
        /// Posted is not told, while on Android Cancel removes it from the status bar.
        /// </summary>
        public void Cancel(int id)
        {
            lock (active)
                active.Remove(id);
        }
    }
}
