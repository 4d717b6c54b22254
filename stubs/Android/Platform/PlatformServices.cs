// Stand-in for the platform services Xamarin.Forms.Platform.Android gives Xamarin.Forms: the main
// thread (Android.OS.Looper), timers, animation ticks, named font sizes, device metrics, system
// styles and application properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly Handler handler = new Handler(Looper.MainLooper);

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// The theme is always light in this stub; on Android it follows the configuration's night
        /// mode, giving Dark when that is on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => handler.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            handler.PostTimer(() =>
            {
                if (callback())
                    StartTimer(interval, callback);
            }, (long)interval.TotalMilliseconds);
        }

        public Ticker CreateTicker() => new AndroidTicker(handler);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        /// <summary>Android's sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    return typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) ? 18 : 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        /// <summary>No system colours are named here.</summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AndroidIsolatedStorageFile();

        /// <summary>Hands the address to the system, which would open the browser.</summary>
        public void OpenUriAction(Uri uri)
        {
            (Forms.Context ?? global::Android.App.Application.Context).StartActivity(
                new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
        }

        public void QuitApplication() => (Forms.Context as global::Android.App.Activity)?.Finish();

        /// <summary>
        /// A size estimate for a view, as no native view measures it here: text by its length and
        /// font size, other views by a touch-target size.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Editor)?.Text;
            double fontSize = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? (view as Entry)?.FontSize ?? 14;
            double width = 48, height = 48;
            if (text != null)
            {
                double lineWidth = Math.Max(1, text.Length) * fontSize * 0.55;
                double maxWidth = double.IsInfinity(widthConstraint) || widthConstraint <= 0 ? lineWidth : widthConstraint;
                int lines = Math.Max(1, (int)Math.Ceiling(lineWidth / maxWidth));
                width = Math.Min(lineWidth, maxWidth);
                height = Math.Max(view is Label ? 0 : 48, lines * fontSize * 1.2);
            }
            return new SizeRequest(new Size(width, height), new Size(Math.Min(width, 40), height));
        }
    }

    /// <summary>Animation ticks every 16 ms on the main thread while animations run.</summary>
    internal sealed class AndroidTicker : Ticker
    {
        private readonly Handler handler;
        private bool enabled;
        private long last;

        public AndroidTicker(Handler handler)
        {
            this.handler = handler;
        }

        protected override void EnableTimer()
        {
            if (enabled)
                return;
            enabled = true;
            last = System.Environment.TickCount64;
            // Ticks come from a 16 ms timer on the looper, not from the display's frames as on
            // Android, so the milliseconds passed to SendSignals can differ from one tick to the
            // next.
            handler.PostTimer(Tick, 16);
        }

        protected override void DisableTimer() => enabled = false;

        private void Tick()
        {
            if (!enabled)
                return;
            long now = System.Environment.TickCount64;
            SendSignals((int)(now - last));
            last = now;
            if (enabled)
                handler.PostTimer(Tick, 16);
        }
    }

    /// <summary>The stand-in display (Android.Views.Display) in device-independent units.</summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The screen is a fixed 1080 by 2160 pixels at density 3, so 360 by 720 units; on Android
        /// these values come from the display's metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 2160);
        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 2160 / ScalingFactor);
        public override double ScalingFactor => 3;
    }

    /// <summary>The system styles behind Device.Styles, sized as Android's text appearances.</summary>
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            Style Text(double size) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = Text(24),
                [Device.Styles.SubtitleStyleKey] = Text(16),
                [Device.Styles.BodyStyleKey] = Text(14),
                [Device.Styles.CaptionStyleKey] = Text(12),
                [Device.Styles.ListItemTextStyleKey] = Text(16),
                [Device.Styles.ListItemDetailTextStyleKey] = Text(14),
            };
        }
    }

    /// <summary>Application.Properties, kept in the application's own storage.</summary>
    internal sealed class Deserializer : IDeserializer
    {
        private const string FileName = "PropertyStore.forms";

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            string path = Path.Combine(AndroidIsolatedStorageFile.Root, FileName);
            if (!File.Exists(path))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(path))
            {
                var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)serializer.ReadObject(stream));
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(AndroidIsolatedStorageFile.Root);
            using (var stream = File.Create(Path.Combine(AndroidIsolatedStorageFile.Root, FileName)))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }

    /// <summary>The application's private files: the folder ".isolated-storage" in the user's home.</summary>
    internal sealed class AndroidIsolatedStorageFile : IIsolatedStorageFile
    {
        public static string Root => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ".isolated-storage");

        private static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
