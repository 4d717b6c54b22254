/*
 * Starts the app and routes its navigation. The constructor picks a culture from the device region
 * when it is in the supported list, registers styles and resources, and fills DefaultIntent with
 * the login images and the user session. It then shows the login page inside a NavigationPage.
 * After that, messages on the "MainApp" channel drive the app: the handler built by
 * OnMessageReceived switches on the message source. Depending on the source it pushes or pops
 * pages, starts the background service, or creates and starts plugin objects kept in
 * _dllLoadedList. The session, the stored dashboard page and the plugin dictionary are shared by
 * every branch of that handler.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Dashboard.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Service;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils;
using Syncfusion.Licensing;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation
{
    public partial class App : Application
    {
        #region Constants
        /// <summary>
        /// Fallback address: ApplicationParams.DBCollectorUrl returns this when its environment
        /// variable is unset or blank.
        /// </summary>
        public const string DBCollectorUrl = "http://api.example/DBCollectorService/DBCollector.svc";
        #endregion

        #region Attributs
        /// <summary>
        /// Dashboard built at the last successful login; null until then, and reused when an
        /// ELFSupplier site is selected without a plugin.
        /// </summary>
        Common.Forms.Dashboard.Views.MainView dashboardPage;

        /// <summary>
        /// Starts as the fallback culture; the constructor swaps in the device region's culture
        /// only when that culture is in the available list.
        /// </summary>
        static string cultureName = "en-GB";
        /// <summary>
        /// Replaced in both constructor branches before anything reads it.
        /// </summary>
        static System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

        /// <summary>
        /// Backing field for DefaultNavigationBarOptions, built on first read.
        /// </summary>
        NavigationBarOptions _defaultNavigationBarOptions;
        /// <summary>
        /// Holds the values most screens need (login, logo and delete images, user session); other
        /// intents copy it through AddIntent.
        /// </summary>
        Intent DefaultIntent = new Intent();
        UserSession _UserSession = new UserSession(Module.SITA2Installation, ApplicationParams.DBCollectorUrl, new MobileDataProvider(cultureName, Module.SITA2Installation), true);

        /// <summary>
        /// Plugin instances keyed by plugin kind; an entry's IsRunning flag decides whether a
        /// reselection is ignored and whether unhandled messages are forwarded to it.
        /// </summary>
        Dictionary<MobilePlugin, Common.Forms.Core.Interfaces.IMobilePlugin> _dllLoadedList = new Dictionary<MobilePlugin, Common.Forms.Core.Interfaces.IMobilePlugin>();
        #endregion

        #region Constructor
        public App()
        {
            // Example: a region culture of "fr-FR" that appears in this list becomes cultureName;
            // a region missing from the list leaves "en-GB".
            var listCulture = Utils.Utils.GetAvailableCultureName();
            var regionCulture = DependencyService.Get<IRegionInfo>().GetCultureName();
            if (listCulture.Contains(regionCulture))
            {
                cultureName = regionCulture;
                // The session is rebuilt so its MobileDataProvider uses the chosen culture instead
                // of the one from the field initialiser.
                _UserSession = new UserSession(Module.SITA2Installation, ApplicationParams.DBCollectorUrl, new MobileDataProvider(cultureName, Module.SITA2Installation), true);
                cultureInfo = Utils.Utils.GetCultureInfo(cultureName);
            }
            else
            {
                cultureInfo = Utils.Utils.GetCultureInfo(cultureName);
            }

            DependencyService.Get<IRegionInfo>().SetCultureInfo(cultureInfo);

            //Register license for Syncfusion Xamarin modules
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            // Loads the XAML resources; the "StyleName" lookups below depend on them.
            InitializeComponent();

            // Removing any earlier subscription under the same subscriber and name means a
            // recreated App does not handle each message twice.
            MessagingCenter.Unsubscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, "MainApp");
            // OnMessageReceived runs once here; the lambda it returns becomes the handler for
            // every "MainApp" message.
            MessagingCenter.Subscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, "MainApp", OnMessageReceived());

            UI.Business.Components.CORE.BaseComponent.CultureInfo = cultureInfo;

            // Translations and style lookups are pointed at this project's resources and assembly.
            TranslateExtension.ResourceManager = SITA2Installation.Resources.Resources.ResourceManager;
            StyleManager.MainProjectAssembly = typeof(App).Assembly;
            StyleManager.MainProjectNamespace = typeof(App).Namespace;

            // With the "Default" style name, the default style dictionary is merged into the
            // application resources.
            if (Application.Current.Resources["StyleName"].Equals("Default"))
            {
                Application.Current.Resources.MergedWith = typeof(Resources.Default.Style);
            }

            // StyleManager needs the dictionaries registered before any GetImageSource or
            // StyleDictionary lookup below.
            StyleManager.AddDictionary(Application.Current.Resources);

            if (Application.Current.Resources["StyleName"].Equals("Default"))
            {
                StyleManager.AddDictionary(new Resources.Default.Style());
            }

            // Each image comes from a different resource origin: the plugin project, this main
            // project, or the shared images.
            ImageSource LoginImage = StyleManager.GetImageSource("login.png", Enums.ResourceType.MobilePluginJalsarel);
            ImageSource LogoImage = StyleManager.GetImageSource("evaLogoLogin.png", Enums.ResourceType.MainProject);
            ImageSource DeleteImage = StyleManager.GetImageSource("removeElement.png", Enums.ResourceType.Images);

            DefaultIntent.AddValue(Enums.FieldName.BackgroundImage, LoginImage);
            DefaultIntent.AddValue(Enums.FieldName.LogoImage, LogoImage);
            DefaultIntent.AddValue(Enums.FieldName.DeleteImage, DeleteImage);
            DefaultIntent.AddValue(Enums.FieldName.UserSession, _UserSession);

            // The login page gets a new intent filled from DefaultIntent rather than DefaultIntent
            // itself.
            Intent intent = new Intent();
            intent.AddIntent(DefaultIntent, false);

            var page = new Common.Forms.Login.Views.LoginPage(intent);

            // The root must be a NavigationPage: the message handler pushes and pops pages and
            // casts MainPage to NavigationPage.
            MainPage = new NavigationPage(page);
        }
        #endregion

        #region Propreties

        private NavigationBarOptions DefaultNavigationBarOptions
        {
            get
            {
                if (_defaultNavigationBarOptions == null)
                {
                    _defaultNavigationBarOptions = new NavigationBarOptions()
                    {
                        Title = string.Empty,
                        TitleFontAttributes = FontAttributes.Bold,
                        TitleIsVisible = true,
                        TitleLabelMargin = new Thickness(0, 10, 0, 0),
                        TitleAlignment = Alignment.Right,

                        AdditionalTitle = string.Empty,
                        AdditionalTitleIsVisible = false,
                        AdditionalTitleFontAttributes = FontAttributes.None,
                        AdditionalTitleFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - 2,
                        AdditionalTitleStyle = StyleManager.StyleDictionary["HeaderLabel"] as Style,

                        SetDefaultMainGridColor = false,
                        UseTitleAsAdditionalTitle = false,

                        NavigationArrorOptions = new CachedImageOptions()
                        {
                            OnClick = null,
                            Source = null,
                            IsVisible = true,
                            IsEnable = true,
                            HexColor = (string)Application.Current.Resources["WhiteAlpha"]
                        },

                        ArrowColor = (string)Application.Current.Resources["WhiteAlpha"],
                        ArrowImage = StyleManager.GetImageSource("arrowBack.png", Enums.ResourceType.Images),

                        Button01Options = new CachedImageOptions()
                        {
                            Source = null,
                            IsVisible = false,
                            IsEnable = false
                        },

                        MainGridOptions = new Grid() { BackgroundColor = Color.Transparent }
                    };
                }

                // Example: AdditionalTitleIsVisible false gives a uniform margin of 10; true gives
                // 0.
                if (_defaultNavigationBarOptions.AdditionalTitleIsVisible)
                    _defaultNavigationBarOptions.TitleLabelMargin = new Thickness(0);
                else
                    _defaultNavigationBarOptions.TitleLabelMargin = new Thickness(10);

                return _defaultNavigationBarOptions;
            }
            // Assigning null makes the next read rebuild the defaults.
            set
            {
                _defaultNavigationBarOptions = value;
            }
        }
        #endregion

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        #region Methods
        /// <summary>
        /// Builds the async handler for "MainApp" messages. args[0] must be a MessageSource and
        /// args[1] an Intent, because both are cast directly.
        /// </summary>
        protected Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            try
            {
                return async (sender, args) =>
                {
                    Enums.MessageSource messageSource = (Enums.MessageSource)args[0];
                    Intent intent = (Intent)args[1];
                    MobileLogger.Log(Common.Logger.EventID.Core.MessageRecive, MobileLogger.Params(messageSource.ToString()));
                    MobileLogger.Log(Common.Logger.EventID.Core.IntentContent, MobileLogger.Params(intent));
                    switch (messageSource)
                    {
                        // Logout upload and the explicit start request both run the service with
                        // (true, false); a successful login runs it with (true, true).
                        case Enums.MessageSource.OnLogoutUpload:
                            EVAService.RunEVAService(_UserSession, true, false);

                            break;
                        case Enums.MessageSource.StartService:
                            EVAService.RunEVAService(_UserSession, true, false);

                            break;
                        case Enums.MessageSource.ReturnToMain:
                            // Pops only the top page.
                            await MainPage.Navigation.PopAsync(true);

                            break;
                        // Both reset sources open ChangePasswordPage with the session, the
                        // optional email and the optional reset token taken from the incoming
                        // intent.
                        case Enums.MessageSource.ROUTE_TO_RESET_PASSWORD_VIEW:
                        case Enums.MessageSource.OnPasswordReset:
                            var email = intent.TryGetValue<string>(Enums.FieldName.Email, false);
                            Intent forgotPasswordIntent = new Intent();
                            forgotPasswordIntent.AddValue(Enums.FieldName.UserSession, _UserSession);
                            forgotPasswordIntent.AddValue(Enums.FieldName.Email, email);
                            // The reset link's token (MainActivity.OnPostResume) opens the page in its new-password mode.
                            forgotPasswordIntent.AddValue(Enums.FieldName.ChangePasswordParams, intent.TryGetValue<string>(Enums.FieldName.RESET_PASSWORD_TOKEN, false));

                            await MainPage.Navigation.PushAsync(new Common.Forms.Login.Views.ChangePasswordPage(
                                forgotPasswordIntent));

                            break;
                        case Enums.MessageSource.LoginPage:
                            // Both values are read with TryGetValue, so a message without them
                            // does not open the dashboard.
                            var isLoginSuccess = intent.TryGetValue<bool>(Enums.FieldName.FirstAction, false);
                            var currOperator = intent.TryGetValue<OpOperator>(Enums.FieldName.LoggedOperator, false);

                            // The dashboard opens only when isLoginSuccess is true and an operator
                            // is present. Otherwise the message is ignored and the login page
                            // stays shown.
                            if (isLoginSuccess && currOperator != null)
                            {
                                // Later log entries carry the logged-in operator's login.
                                MobileLogger.Instance.OperatorLogin = currOperator.Login;
                                EVAService.RunEVAService(_UserSession, true, true);

                                Intent options = new Intent();
                                options.AddIntent(DefaultIntent, false);
                                // The intervention type is copied to the dashboard only when it is
                                // non-empty.
                                var interventionType = intent.TryGetValue<string>(Enums.FieldName.InterventionType, false);
                                if (!string.IsNullOrEmpty(interventionType)) 
                                    options.AddValue(Enums.FieldName.InterventionType, interventionType);
                                
                                // Plugins from an earlier session are dropped, so after login each
                                // plugin is created fresh on first selection.
                                if (_dllLoadedList != null && _dllLoadedList.Count > 0)
                                {
                                    _dllLoadedList.Clear();
                                }

                                // Kept in dashboardPage so the ELFSupplier branch can push the
                                // same page again.
                                dashboardPage = new Common.Forms.Dashboard.Views.MainView(options);

                                await MainPage.Navigation.PushAsync(dashboardPage, true);
                            }
                            break;
                        case Enums.MessageSource.OnSiteSelected:
                            // With sitareload true, the uploading list opens using the shared
                            // navigation bar options retitled with the translated "UploadingList",
                            // and the handler ends.
                            if (intent.TryGetValue<bool>(Enums.FieldName.sitareload, false))
                            {
                                Intent operationsIntent = new Intent();
                                operationsIntent.AddIntent(DefaultIntent, false);

                                var backgroundImage = StyleManager.GetImageSource("listview.jpg", Enums.ResourceType.MobilePluginJalsarel);
                                operationsIntent.AddValue(Enums.FieldName.BackgroundImage, backgroundImage);
                                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("UploadingList");
                                operationsIntent.AddValue(Enums.FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                                UploadingList operation = new UploadingList(operationsIntent);

                                await MainPage.Navigation.PushAsync(operation, true);

                                return;
                            }
                            else
                            {
                                var refType = intent.TryGetValue<ReferenceType>(Enums.FieldName.RefType, false);
                                var pluginChoice = intent.TryGetValue<MobilePlugin>(Enums.FieldName.MobilePlugin, false);

                                // An ELFSupplier reference with no plugin chosen pops the current
                                // page and pushes the stored dashboard again; this needs a
                                // dashboard from an earlier login.
                                if (refType == ReferenceType.ELFSupplier && pluginChoice == MobilePlugin.Empty &&
                                    dashboardPage != null)
                                {
                                    await MainPage.Navigation.PopAsync(true);
                                    await MainPage.Navigation.PushAsync(dashboardPage, true);
                                    return;
                                }

                                // A plugin already marked running ignores a repeated selection, so
                                // it is not started twice.
                                if (_dllLoadedList != null && _dllLoadedList.Count > 0 && _dllLoadedList.ContainsKey(pluginChoice) &&
                                    _dllLoadedList[pluginChoice].IsRunning)
                                {
                                    return;
                                }

                                // This intent does not copy DefaultIntent; it carries only the
                                // session, the list background and an optional intervention type.
                                if (pluginChoice == MobilePlugin.eSitaInstallationSwaap)
                                {
                                    var backgroundImage = StyleManager.GetImageSource("listview.jpg", Enums.ResourceType.MobilePluginJalsarel);
                                    Intent refillListIntent = new Intent();
                                    refillListIntent.AddValue(Enums.FieldName.UserSession, _UserSession);
                                    refillListIntent.AddValue(Enums.FieldName.BackgroundImage, backgroundImage);
                                    var sInterventionType = intent.TryGetValue<string>(Enums.FieldName.InterventionType, false);
                                    if (!string.IsNullOrEmpty(sInterventionType))
                                    {
                                        refillListIntent.AddValue(Enums.FieldName.InterventionType, sInterventionType);
                                    }

                                    if (_dllLoadedList == null || !_dllLoadedList.ContainsKey(MobilePlugin.eSitaInstallationSwaap))
                                    {
                                        var jalsarelPlugin = new Common.PluginProject.Jalsarel.Main();
                                        jalsarelPlugin.IsRunning = true;
                                      
                                        _dllLoadedList.Add(MobilePlugin.eSitaInstallationSwaap, jalsarelPlugin);
                                    }

                                    var plugin = _dllLoadedList[MobilePlugin.eSitaInstallationSwaap];
                                    plugin.SetIntent(refillListIntent, true);
                                    plugin.Start();
                                }
                                else if (pluginChoice == MobilePlugin.LocationList)
                                {
                                    // Same create-once pattern as the other plugin, keyed by
                                    // LocationList.
                                    if (_dllLoadedList == null ||
                                        !_dllLoadedList.ContainsKey(MobilePlugin.LocationList))
                                    {
                                        var locationList = new Common.PluginProject.LocationList.Main();
                                        locationList.IsRunning = true;
                                        _dllLoadedList.Add(MobilePlugin.LocationList, locationList);
                                    }

                                    StyleManager.GetImageSource("listview.jpg", Enums.ResourceType.MobilePluginJalsarel);
                                    Intent locationRefillListIntent = new Intent();
                                    locationRefillListIntent.AddValue(Enums.FieldName.UserSession, _UserSession);

                                    // string.Join over the one-element array yields "1", so the
                                    // filter reads "ID_LOCATION_TYPE IN (1)"; the returned count
                                    // is converted to an int for the plugin.
                                    var locationCount = Convert.ToInt32(_UserSession.MobileDataProvider.Count("LOCATION",
                                                        string.Format(
                                                            "ID_LOCATION_TYPE IN ({0})",
                                                            string.Join(",",
                                                                new int[1]
                                                                {
                                                                    1
                                                                }))));
                                    locationRefillListIntent.AddValue(Enums.FieldName.LocationListCount,
                                    locationCount);

                                    var plugin = _dllLoadedList[MobilePlugin.LocationList];
                                    plugin.SetIntent(locationRefillListIntent, false);
                                    plugin.Start();
                                }
                            }
                            break;
                        case Enums.MessageSource.OnLoginPage:
                            // GoBackLogin must be present and true; the whole navigation stack is
                            // replaced by a new login page built on DefaultIntent.
                            if (intent.HasValue(Enums.FieldName.GoBackLogin) &&
                                intent.TryGetValue<bool>(Enums.FieldName.GoBackLogin, false))
                            {
                                var page = new Common.Forms.Login.Views.LoginPage(DefaultIntent);

                                MainPage = new NavigationPage(page);
                            }

                            // Only the key's presence is checked, not its value. The work runs on
                            // the main thread: plugins are cleared, the session logs out and a new
                            // login root replaces the stack. It can follow the GoBackLogin block
                            // in the same message and replace its page.
                            if (intent.HasValue(Enums.FieldName.AutomatedDisconnection))
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    _dllLoadedList.Clear();

                                    _UserSession.LogOut();

                                    var page = new Common.Forms.Login.Views.LoginPage(DefaultIntent);

                                    MainPage = new NavigationPage(page);
                                });
                            }
                            break;
                        // Ends the handler without any action.
                        case Enums.MessageSource.OnExitApp:
                            return;
                        default:
                            // Unmatched sources go to the first running plugin, unless the intent
                            // asks to go back to the menu.
                            if (_dllLoadedList.Any(q => q.Value.IsRunning))
                            {
                                var goMenu = false;
                                // Any returned true just above, so this entry is a real running
                                // plugin and not the default pair.
                                var runningPlugin = _dllLoadedList.FirstOrDefault(q => q.Value.IsRunning).Key;

                                if (intent.HasValue(Enums.FieldName.GoMenu))
                                {
                                    goMenu = (bool)intent.TryGetValue(Enums.FieldName.GoMenu);
                                }

                                // A GoMenu request finishes the running plugin and unwinds the
                                // stack to the dashboard instead of forwarding the message.
                                if (goMenu)
                                {
                                    if (runningPlugin != MobilePlugin.Empty)
                                        _dllLoadedList[runningPlugin].Finish();

                                    var dashboardIntent = new Intent();
                                    dashboardIntent.AddIntent(DefaultIntent, false);
                                    // Pops once, then keeps popping until the current page is a
                                    // dashboard MainView; this relies on a MainView being on the
                                    // stack.
                                    await MainPage.Navigation.PopAsync(true);

                                    // On s'assure de bien revenir au Dashboard
                                    while (((NavigationPage)Application.Current.MainPage).CurrentPage.GetType() != typeof(Common.Forms.Dashboard.Views.MainView))
                                        await MainPage.Navigation.PopAsync(true);

                                    // Once back on the dashboard, its activity indicator is
                                    // hidden.
                                    if (((NavigationPage)Application.Current.MainPage).CurrentPage.GetType() ==
                                        typeof(Common.Forms.Dashboard.Views.MainView))
                                    {
                                        ((Common.Forms.Dashboard.Views.MainView)(((NavigationPage)Application.Current.MainPage).CurrentPage)).HideActivityIndicator();
                                    }
                                }
                                else
                                {
                                    // The message source is stored in the intent so the plugin can
                                    // tell which message restarted it.
                                    intent.AddValue(Enums.FieldName.MessageSource, messageSource);
                                    _dllLoadedList[runningPlugin].SetIntent(intent, false);
                                    _dllLoadedList[runningPlugin].Start();
                                }
                            }
                            else if (intent != null && intent.HasValue(Enums.FieldName.GoBackMenu) &&
                                    intent.TryGetValue<bool>(Enums.FieldName.GoBackMenu, false))
                            {
                                // With no plugin running and GoBackMenu true, the stack unwinds to
                                // the dashboard the same way, without finishing any plugin.
                                var dashboardIntent = new Intent();
                                dashboardIntent.AddIntent(DefaultIntent, false);
                                await MainPage.Navigation.PopAsync(true);

                                // On s'assure de bien revenir au Dashboard
                                while (((NavigationPage)Application.Current.MainPage).CurrentPage.GetType() != typeof(Common.Forms.Dashboard.Views.MainView))
                                    await MainPage.Navigation.PopAsync(true);

                                if (((NavigationPage)Application.Current.MainPage).CurrentPage.GetType() == typeof(Common.Forms.Dashboard.Views.MainView))
                                {
                                    ((Common.Forms.Dashboard.Views.MainView)(((NavigationPage)Application.Current.MainPage).CurrentPage)).HideActivityIndicator();
                                }
                            }
                            // Any other unmatched message is ignored.
                            break;
                    }
                };
            }
            catch (Exception ex)
            {
                MobileLogger.Log(Common.Logger.EventID.Forms.Dashboard.Exception, ex);
                
                Common.Core.Utils.ServiceQueue.ServiceQueue.Add(ex);

                return null;
            }
        }
        #endregion
    }
}
