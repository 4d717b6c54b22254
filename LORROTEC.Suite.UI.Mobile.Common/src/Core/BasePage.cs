/*
 * Gives every page the same lifecycle: a header bar, an optional bottom button menu, an activity
 * indicator, an installation progress row and message passing with the main application. The
 * constructor reads the page's Intent and sets up the header options. The first OnAppearing then
 * builds the header, subscribes to messages and loads resources through IBasePage, adds the bottom
 * menu and calls OnRefresh; later appearances only reset the style assembly. The bottom-menu
 * helpers find the menu grid again by its StyleId "BottomButtonGrid" each time they run, so they
 * only work after CreateBottomButtonMenu has added that grid to a Layout<View> content.
 */
using FFImageLoading.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Connectivity;
using Syncfusion.XForms.ProgressBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using ActivityIndicator = LORROTEC.Suite.UI.Mobile.Common.Controls.Common.ActivityIndicator;
using EventID = LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.Core;

namespace LORROTEC.Suite.UI.Mobile.Common.Core
{
    public class BasePage : ContentPage
    {
        #region CONSTANTS

        /// <summary>
        /// Minimum height requested for the bottom button grid built in CreateBottomButtonMenu.
        /// </summary>
        protected const double BottomButtonHeight = 32;

        /// <summary>
        /// x:Name of the page's own header control, looked up with FindByName in OnRefresh and
        /// CreateHeaderNavigation.
        /// </summary>
        private const string NavigationBarName = "NavigationBar";

        #endregion

        #region MEMBERS
        private NavigationBarOptions _navigationBarOptions;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Built once by CreateDefaultNavigationBar; its parts fill any part that
        /// NavigationBarOptions leaves null.
        /// </summary>
        private NavigationBarOptions DefaultNavigationBarOption { get; set; }

        protected UserSession UserSession { get; set; }

        protected Intent Intent { get; set; }

        protected bool IsLoaded { get; set; }

        /// <summary>
        /// Read from the connectivity plugin on every access, not cached.
        /// </summary>
        protected bool IsOnline => CrossConnectivity.Current.IsConnected;

        /// <summary>
        /// Holds the array used to build the current bottom menu; while it is non-null,
        /// CreateBottomButtonMenu builds nothing.
        /// </summary>
        private BottomButton[] BottomMenu { get; set; }

        public NavigationBarOptions NavigationBarOptions
        {
            get => _navigationBarOptions;
            set => _navigationBarOptions = value;
        }

        /// <summary>
        /// Translated texts for the page's XAML bindings (Path=ResourceManager.Key).
        /// </summary>
        public ResourceManager ResourceManager => ResourceManager.Instance;
        #endregion

        #region CTOR

        public BasePage(Intent intent)
        {
            // A null intent becomes an empty Intent, so the later TryGetValue and HasValue calls
            // never run on null.
            Intent = intent ?? new Intent();

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<iOS>(), true);

            UserSession = Intent.TryGetValue<UserSession>(FieldName.UserSession);

            // Records the assembly that called this constructor so that StyleManager resolves
            // styles from it; OnAppearing resets it on later appearances.
            StyleManager.CurrentDllAssembly = Assembly.GetCallingAssembly();

            IsLoaded = false;

            // Hides the NavigationPage bar; the page's own NavigationBar control shows the header
            // instead.
            NavigationPage.SetHasNavigationBar(this, false);

            NavigationBarOptions = Intent.TryGetValue<NavigationBarOptions>(FieldName.NavigationBarOptions);

            // Runs after NavigationBarOptions is read from the intent, so options passed in the
            // intent are completed rather than replaced.
            CreateDefaultNavigationBar();
        }

        #endregion

        #region EVENT HANDLERS

        protected override void OnAppearing()
        {
            // On a return to an already loaded page, another page may have changed the style
            // assembly, so it is set back to this page's assembly.
            if (IsLoaded)
            {
                StyleManager.CurrentDllAssembly = GetType().Assembly;
            }

            base.OnAppearing();

            // The full setup runs only on the first appearance. IsLoaded is set at the end, so the
            // header, subscriptions and menu are not built twice.
            if (!IsLoaded)
            {
                    if (this is IBasePage)
                    {
                        NavigationPage.SetHasNavigationBar(this, false);

                        CreateHeaderNavigation();

                        // The handler from OnMessageReceived is registered under this page's type
                        // name; SubscribeMessages removes any earlier handler first.
                        SubscribeMessages(((IBasePage)this).OnMessageReceived());

                        ((IBasePage)this).LoadPageResources();

                        var bottomButtonList = ((IBasePage)this).GetBottomButtonList();

                        // A null list from GetBottomButtonList makes useCustomButton true and
                        // replaces the list with four default buttons at indices 0 to 3.
                        CreateBottomButtonMenu(ref bottomButtonList, true, out var useCustomButton);

                        // With the default menu, only button 0 stays visible and it asks for
                        // confirmation before Logout.
                        if (useCustomButton)
                        {
                            HideBottomButton(1);
                            HideBottomButton(2);
                            HideBottomButton(3);

                            UpdateBottomButton(0, (string)null, (sender, e) =>
                            {
                                // DisplayAlert completes with true when the first ("Yes") button
                                // is chosen. The continuation runs on a thread-pool thread after
                                // the dialog closes, so Logout is handed to the main thread.
                                this.DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("LogOut"), TranslateExtension.ResourceManager.GetString("Yes"), TranslateExtension.ResourceManager.GetString("No")).ContinueWith(task =>
                                {
                                    if (task.Result)
                                    {
                                        Device.BeginInvokeOnMainThread(() => Logout());
                                    }
                                });
                            });
                        }
                        else
                        {
                            // Each custom button gets its own Click handler; a null string image
                            // keeps the button's current source.
                            for (int index = 0; index < bottomButtonList.Length; index++)
                            {
                                UpdateBottomButton(index, (string)null, bottomButtonList[index].Click);
                            }
                        }

                    }

                    // The indicator is posted to the main thread; OnRefresh then posts the call to
                    // hide it.
                    DisplayActivityIndicator();

                    OnRefresh();

                    IsLoaded = true;
            }
        }

        protected override void OnDisappearing()
        {
            if (BottomMenu != null && BottomMenu.Length > 0)
            {
                // Only the reference is cleared; the grid stays in Content and IsLoaded stays
                // true, so it is not rebuilt on the next appearance.
                BottomMenu = null;
            }

            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The header arrow's click calls this method, so an override in a derived page also
            // runs when the arrow is tapped.
            return base.OnBackButtonPressed();
        }

        #endregion

        #region VIRTUAL METHODS

        /// <summary>
        /// Hides the activity indicator, shows the bottom menu, then shows or collapses the
        /// installation progress row. Any exception is logged and not rethrown.
        /// </summary>
        protected virtual void OnRefresh()
        {
            HideActivityIndicator();
            ShowBottomMenu();

            try
            {
                NavigationBar navigationBar = this.FindByName<NavigationBar>(NavigationBarName);

                // A missing or false inst_IsTimerStarted collapses the progress row to zero
                // height, so the bar takes no space.
                if (Intent.TryGetValue<bool>(FieldName.inst_IsTimerStarted))
                {

                    // The progress row is shown only when both the named header bar and a timer
                    // exist; otherwise nothing on the bar changes in this branch.
                    InstallationTimer installationTimer = Intent.TryGetValue<InstallationTimer>(FieldName.inst_TimerTask);

                    if (navigationBar != null && installationTimer != null)
                    {
                        SfLinearProgressBar progressBar = navigationBar.ProgressBar;
                        Label progressInfo = navigationBar.ProgressInfo;

                        progressInfo.IsVisible = progressBar.IsVisible = navigationBar.ProgressText.IsVisible = navigationBar.ProgressGrid.IsVisible = true;
                        navigationBar.ProgressRowDefinition.Height = new GridLength(1, GridUnitType.Star);

                        // Hands the three progress views to the timer, which can then update them.
                        installationTimer.SetTimerLayoutContainer(new TimerLayoutContainer(navigationBar.ProgressBar, navigationBar.ProgressText, navigationBar.ProgressInfo));
                    }
                }
                else
                {
                    if (navigationBar != null)
                    {
                        SfLinearProgressBar progressBar = navigationBar.ProgressBar;
                        Label progressInfo = navigationBar.ProgressInfo;

                        progressInfo.IsVisible = progressBar.IsVisible = navigationBar.ProgressText.IsVisible = navigationBar.ProgressGrid.IsVisible = false;
                        navigationBar.ProgressRowDefinition.Height = new GridLength(0, GridUnitType.Star);
                    }
                }
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Exception, e);
            }
        }

        /// <summary>
        /// A null page does nothing. The push is posted to the main thread, so it happens after
        /// this method returns.
        /// </summary>
        protected virtual void Navigate(BasePage nextPage = null)
        {
            if (nextPage != null)
            {
                Device.BeginInvokeOnMainThread(async () => { await Navigation.PushAsync(nextPage); });
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Looks up the control named "ActivityIndicatorGrid" on the main thread; a page without it
        /// shows nothing.
        /// </summary>
        public void DisplayActivityIndicator()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ActivityIndicator activityIndicator = this.FindByName<ActivityIndicator>("ActivityIndicatorGrid");
                activityIndicator?.Show();
            });
        }

        public void HideActivityIndicator()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ActivityIndicator activityIndicator = this.FindByName<ActivityIndicator>("ActivityIndicatorGrid");
                activityIndicator?.Hide();
            });
        }

        protected virtual void SubscribeMessages(Action<IMessagingCenter, object[]> actionToExecute)
        {
            // Removing first leaves one handler per type name, even if this is called again. Two
            // pages of the same class share that name.
            MessagingCenter.Unsubscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, GetType().Name);
            MessagingCenter.Subscribe(MessagingCenter.Instance, GetType().Name, actionToExecute);
        }

        /// <summary>
        /// The payload sent on "MainApp" is the message source followed by the args, in order; for
        /// example (source, 5, "x") sends [source, 5, "x"]. A null args array makes AddRange throw;
        /// the exception is logged and nothing is sent.
        /// </summary>
        protected void SendMessage(MessageSource messageSource, params object[] args)
        {
            try
            {
                List<object> arr = new List<object>();
                arr.Add(messageSource);
                arr.AddRange(args);

                MobileLogger.Log(EventID.SendingMessage, MobileLogger.Params(messageSource, args?.Length > 0 ? string.Join(", ", args) : "<NULL>"));

                MessagingCenter.Send(MessagingCenter.Instance, "MainApp", arr.ToArray());
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Exception, MobileLogger.Params(ex));
            }
        }

        /// <summary>
        /// Sends [messageSource, intent] under the given message name, "MainApp" by default. A null
        /// intent throws at ToString; the exception is logged and nothing is sent.
        /// </summary>
        protected void SendMessage(MessageSource messageSource, Intent intent, string message = "MainApp")
        {
            try
            {
                List<object> arr = new List<object>();
                arr.Add(messageSource);
                arr.Add(intent);

                MobileLogger.Log(EventID.SendingMessage, MobileLogger.Params(messageSource, intent.ToString()));

                MessagingCenter.Send(MessagingCenter.Instance, message, arr.ToArray());
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Exception, MobileLogger.Params(ex));
            }
        }

        protected virtual void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
        {
            // Set before the early return, so callers always get a value, even when no menu is
            // built.
            useCustomButton = bottomButtonArray == null;

            // A hidden menu request or an existing BottomMenu builds nothing and leaves the array
            // untouched.
            if (!isVisible || BottomMenu != null)
            {
                return;
            }

            // The default menu has four buttons; a custom array keeps its own length, for example
            // three.
            int numberOfButton = useCustomButton ? 4 : bottomButtonArray.Length;

            if (useCustomButton)
            {
                bottomButtonArray = new BottomButton[numberOfButton];

                // The new array is also written back through the ref parameter, so the caller sees
                // the default buttons.
                BottomMenu = bottomButtonArray;

                for (int index = 0; index < bottomButtonArray.Length; index++)
                {
                    bottomButtonArray[index] = new BottomButton(index);
                }
            }
            else
            {
                BottomMenu = bottomButtonArray;
            }

            Grid bottomButtonGrid = new Grid
            {

                MinimumHeightRequest = BottomButtonHeight,
                Padding = new Thickness(10d, 10d),
                BackgroundColor = StyleManager.GetStyleElement<Xamarin.Forms.Color>("Primary"),
                StyleId = "BottomButtonGrid"
            };

            // Buttons are added in array order, so a child's position in the grid equals its index
            // in the array, which UpdateBottomButton and GetButton rely on.
            foreach (BottomButton bt in bottomButtonArray)
            {
                bottomButtonGrid.Children.Add(bt.Button);
            }

            // The grid is only added when Content is a Layout<View>; any failure while adding is
            // swallowed, and the helpers below then find no grid.
            if (Content is Layout<View>)
            {
                try { (Content as Layout<View>).Children.Add(bottomButtonGrid); }
                catch { }
            }

            // Starts hidden; ShowBottomMenu, called from OnRefresh, makes it visible.
            bottomButtonGrid.IsVisible = false;
        }

        protected void UpdateBottomButton(int buttonIndex, string buttonImage, Action<View, object> buttonClick)
        {
            // Returns quietly when Content is not a layout or holds no menu grid.
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>)?.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return;
            }

            // Selects by child position, and the cast means every child must be a CachedImage.
            CachedImage bottomButton = (CachedImage)bottomButtonGrid.Children[buttonIndex];

            if (!string.IsNullOrEmpty(buttonImage))
            {
                bottomButton.Source = new FileImageSource
                {
                    File = buttonImage
                };
            }

            // A non-null handler replaces all earlier gestures with one tap, so taps do not pile
            // up; a null handler keeps the current ones. The button is made visible either way.
            if (buttonClick != null)
            {
                if (bottomButton.GestureRecognizers != null && bottomButton.GestureRecognizers.Count > 0)
                {
                    bottomButton.GestureRecognizers.Clear();
                }

                bottomButton.GestureRecognizers.Add(new TapGestureRecognizer(buttonClick));
            }

            bottomButton.IsVisible = true;
        }

        /// <summary>
        /// Same steps as the string overload, but a non-null ImageSource is used as given.
        /// </summary>
        protected void UpdateBottomButton(int buttonIndex, ImageSource buttonImage, Action<View, object> buttonClick)
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>).Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return;
            }

            CachedImage bottomButton = (CachedImage)bottomButtonGrid.Children[buttonIndex];

            if (buttonImage != null)
            {
                bottomButton.Source = buttonImage;
            }

            if (buttonClick != null)
            {
                if (bottomButton.GestureRecognizers != null && bottomButton.GestureRecognizers.Count > 0)
                {
                    bottomButton.GestureRecognizers.Clear();
                }

                bottomButton.GestureRecognizers.Add(new TapGestureRecognizer(buttonClick));
            }

            bottomButton.IsVisible = true;
        }

        protected void HideBottomButton(int buttonIndex)
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>)?.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return;
            }

            // Unlike UpdateBottomButton, this finds the button by a StyleId equal to the index as
            // text, for example "2", not by position.
            CachedImage bottomButton = (CachedImage)bottomButtonGrid.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals(buttonIndex.ToString()));

            bottomButton.IsVisible = false;
        }

        protected void ShowBottomButton(int buttonIndex)
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>).Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return;
            }

            CachedImage bottomButton = (CachedImage)bottomButtonGrid.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals(buttonIndex.ToString()));

            bottomButton.IsVisible = true;
        }

        protected void ChangeButtonIndex(int currentIndex, int newIndex)
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>).Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return;
            }

            CachedImage bottomButton = (CachedImage)bottomButtonGrid.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals(currentIndex.ToString()));

            // Only the Grid.Column attached value changes; the child order stays the same, so
            // position-based lookups still use the old index.
            bottomButton.SetValue(Grid.ColumnProperty, newIndex);
        }

        protected View GetButton(int buttonIndex)
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>).Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));

            if (bottomButtonGrid == null)
            {
                return null;
            }

            // By position; returns null when no menu grid exists.
            return bottomButtonGrid.Children[buttonIndex];
        }

        protected void HideBottomMenu()
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>).Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));


            if (bottomButtonGrid != null)
            {
                bottomButtonGrid.IsVisible = false;
            }
        }

        protected void ShowBottomMenu()
        {
            Grid bottomButtonGrid = (Grid)((Content as Layout<View>)?.Children.FirstOrDefault(q => !string.IsNullOrEmpty(q.StyleId) && q.StyleId.Equals("BottomButtonGrid")));


            if (bottomButtonGrid != null)
            {
                bottomButtonGrid.IsVisible = true;
            }
        }

        /// <summary>
        /// The page does not log out by itself. It asks the main application to do it with an
        /// Intent carrying AutomatedDisconnection = true.
        /// </summary>
        public void Logout()
        {
            Intent intent = new Intent();
            intent.AddValue(FieldName.AutomatedDisconnection, true);
            // Goes to the main application under the default "MainApp" message name.
            SendMessage(MessageSource.OnLoginPage, intent);
        }

        public void CreateDefaultNavigationBar()
        {
            try
            {
                // Defaults are built once per instance. When the intent gave no options, the whole
                // default object is used.
                if (DefaultNavigationBarOption == null)
                {
                    this.DefaultNavigationBarOption = new NavigationBarOptions
                    {
                        SetDefaultMainGridColor = false,
                        MainGridOptions = new Grid()
                        {
                            Padding = new Thickness(0.0),
                            Margin = new Thickness(0.0, 0.0, 0.0, 0.0),
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            ColumnSpacing = 0.0,
                            RowSpacing = 0.0
                        },
                        Button01Options = new CachedImageOptions
                        {
                            OnClick = null,
                            Source = null,
                            IsVisible = false,
                            IsEnable = false
                        },
                        NavigationArrorOptions = new CachedImageOptions
                        {
                            OnClick = (src, ev) => { Device.BeginInvokeOnMainThread(() => { OnBackButtonPressed(); }); },
                            Source = null,
                            IsVisible = true,
                            IsEnable = true,
                            HexColor = (string)Application.Current.Resources["WhiteAlpha"]
                        },
                        TitleAlignment = Alignment.Center
                    };
                    if (NavigationBarOptions == null)
                    {
                        NavigationBarOptions = DefaultNavigationBarOption;
                    }
                }

                // Parts left null in options from the intent take the default parts by reference,
                // not as copies.
                if (NavigationBarOptions.MainGridOptions == null)
                {
                    NavigationBarOptions.MainGridOptions = DefaultNavigationBarOption.MainGridOptions;
                }

                if (NavigationBarOptions.Button01Options == null)
                {
                    NavigationBarOptions.Button01Options = DefaultNavigationBarOption.Button01Options;
                }

                if (NavigationBarOptions.NavigationArrorOptions == null)
                {
                    NavigationBarOptions.NavigationArrorOptions = DefaultNavigationBarOption.NavigationArrorOptions;
                }

                if (NavigationBarOptions.NavigationArrorOptions != null && NavigationBarOptions.NavigationArrorOptions.OnClick == null)
                {
                    NavigationBarOptions.NavigationArrorOptions.OnClick = (src, ev) => { Device.BeginInvokeOnMainThread(() => { OnBackButtonPressed(); }); };
                }
                // The primary color is applied only when the options ask for it; the default
                // options do not.
                if (NavigationBarOptions.MainGridOptions != null && NavigationBarOptions.SetDefaultMainGridColor)
                {
                    NavigationBarOptions.MainGridOptions.BackgroundColor = StyleManager.GetStyleElement<Xamarin.Forms.Color>("Primary");
                }

                // A non-empty HeaderText becomes the Title, or the AdditionalTitle when
                // UseTitleAsAdditionalTitle is set. That flag is then cleared, so another call
                // with the same options object writes the Title.
                if (Intent.HasValue(FieldName.HeaderText) && !string.IsNullOrEmpty(Intent.GetValue<string>(FieldName.HeaderText)))
                {
                    if (!NavigationBarOptions.UseTitleAsAdditionalTitle)
                    {
                        NavigationBarOptions.Title = Intent.GetValue<string>(FieldName.HeaderText);
                    }
                    else
                    {
                        NavigationBarOptions.AdditionalTitle = Intent.GetValue<string>(FieldName.HeaderText);
                        NavigationBarOptions.UseTitleAsAdditionalTitle = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, for example from a missing "WhiteAlpha" resource, is logged and
                // leaves the options as they were when it was thrown.
                MobileLogger.Log(EventID.Exception, e);
            }
        }

        protected virtual void CreateHeaderNavigation(bool isVisible = true)
        {
            NavigationBar navigationBar = this.FindByName<NavigationBar>(NavigationBarName);
            this.FindByName<CachedImage>("NavigationArrow");

            if (NavigationBarOptions != null)
            {
                // A page without the named header control keeps its options but shows no header.
                if (navigationBar == null)
                {
                    return;
                }

                if (NavigationBarOptions.NavigationArrorOptions == null)
                { 
                    NavigationBarOptions.NavigationArrorOptions = new CachedImageOptions
                    {
                        OnClick = (src, ev) => { Device.BeginInvokeOnMainThread(() => { OnBackButtonPressed(); }); }
                    };
                }

                // Options are applied before Rebuild, which builds the header from them.
                navigationBar.SetNavigationBarOption(NavigationBarOptions);
                navigationBar.Rebuild();
            }
        }

        #endregion
    }
}
