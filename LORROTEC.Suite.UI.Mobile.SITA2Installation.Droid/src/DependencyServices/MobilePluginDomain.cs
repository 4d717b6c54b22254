/*
 * Hosts one plugin in its own AppDomain and loads assembly bytes into it. GetInstance creates and
 * caches objects of the first exported type that implements an interface named like the requested
 * type. Dependencies the current domain cannot find are looked up as DLLs in the plugin's folder.
 * Unload tears the domain down.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Policy;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyServices
{
    public class MobilePluginDomain
    {
        public readonly PluginFile Plugin;

        private AppDomain _appDomain;

        private List<object> _instanceList;

        public bool DomainIsActive { get; set; }

        /// <summary>
        /// Set once in the constructor and not updated afterwards, since the property has no
        /// setter.
        /// </summary>
        public DateTime LastUse { get; }

        public MobilePluginDomain(PluginFile pluginName, string path)
        {
            Plugin = pluginName;

            AppDomainSetup appDomainSetup = new AppDomainSetup
            {
                ApplicationName = Plugin.PluginType.ToString(),
                ApplicationBase = path,
                DynamicBase = path,
                PrivateBinPath = path,
                LoaderOptimization = LoaderOptimization.MultiDomain
            };

            Evidence evidence = new Evidence(AppDomain.CurrentDomain.Evidence);

            // The domain is named after the plugin type, and path is used as its base for probing.
            _appDomain = AppDomain.CreateDomain(Plugin.PluginType.ToString(), null, appDomainSetup);
            LastUse = DateTime.Now;

            _instanceList = new List<object>();

            // The handler is attached to the current domain, not the plugin domain, so it serves
            // failed loads in the host domain.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
        }

        public void LoadAssembly(Byte[] byteAssembly)
        {
            _appDomain.Load(byteAssembly);
        }

        public T GetInstance<T>()
        {
            // Cached instances are matched as the lookup below finds types, by an interface with
            // T's simple name, so two interfaces with the same name in different namespaces count
            // as one.
            var instance = _instanceList?.FirstOrDefault(q => q.GetType().GetInterface(typeof(T).Name) != null);

            // The list is created in the constructor, so in practice this branch runs when no
            // cached instance matches.
            if (_instanceList == null || _instanceList.Count == 0 || instance == null)
            {
                /* find the assemblie in the current AppDomain */
                var assemblies = _appDomain.GetAssemblies();

                foreach (Assembly assemblie in assemblies)
                {
                    /* find in the current assemblie the correct type */
                    Type type = assemblie.GetExportedTypes().FirstOrDefault(q => q.GetInterface(typeof(T).Name) != null);

                    if (type != null)
                    {
                        // Requires a public parameterless constructor. The new object is cached so
                        // later calls return it.
                        object value = Activator.CreateInstance(type);

                        _instanceList.Add(value);

                        return (T) value;
                    }
                }

                // Reached when no assembly exports a matching type; the message holds only the
                // plugin type.
                throw new Exception(Plugin.PluginType.ToString());
            }

            return (T)instance;
        }

        public void Unload()
        {
            // Cached instances remain in the list after unloading.
            AppDomain.Unload(_appDomain);
        }

        private Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // A display name such as Plugin.Core, Culture=neutral yields Plugin.Core, so
            // Plugin.Core.dll is probed. Returning null lets the load fail in the usual way.
            string assemblyName = args.Name.Split(',').FirstOrDefault();
            string assemblyPath = System.IO.Path.Combine(Plugin.PathToPluginFolder, assemblyName + ".dll");

            if (System.IO.File.Exists(assemblyPath))
            {
                return Assembly.LoadFile(assemblyPath);
            }

            return null;
        }
    }
}
