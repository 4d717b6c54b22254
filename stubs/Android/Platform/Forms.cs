// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init installs the stand-in
// platform (Platform/PlatformServices.cs) for Xamarin.Forms and registers the renderers the app's
// assemblies export (ExportRenderer) with Xamarin.Forms' Registrar.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
#pragma warning disable CS0618
            Context = activity;
#pragma warning restore CS0618
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ResourcesProvider>();
            DependencyService.Register<Deserializer>();
            // The app's assemblies are loaded at start, as Xamarin.Android's runtime loads those of
            // the package, so the Registrar finds the renderers they export.
            foreach (string path in ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator)
                .Where(p => p.StartsWith(AppContext.BaseDirectory, StringComparison.Ordinal)))
                Assembly.Load(AssemblyName.GetAssemblyName(path));
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}
