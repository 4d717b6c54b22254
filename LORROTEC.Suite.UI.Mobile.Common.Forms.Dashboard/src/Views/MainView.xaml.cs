/*
 * Builds the logged operator's dashboard. On refresh, it reads the operator's dashboard
 * configuration and each group's control data from the mobile data provider on a background task.
 * It turns every group into a twelve-column grid of tiles and posts those grids to MainGrid on the
 * UI thread. Tiles and the Upload bottom button both reach the main application by sending an
 * OnSiteSelected message with an Intent to "MainApp". Upload is shown only while the local queue
 * holds entries for the logged operator, and CheckQueueStatus rechecks this on appearing and on
 * each refresh. An empty dashboard, an expired session or any other load error ends in an alert
 * followed by Logout.
 */
using FFImageLoading.Forms;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Dashboard.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : BasePage, IBasePage
    {
        /// <summary>
        /// Edge length of the square box each tile icon is fitted into; with AspectFit the image
        /// keeps its own ratio inside this 100 by 100 box.
        /// </summary>
        private const double MaxIconSize = 100;

        public MainView(Intent intent)
            : base(intent)
        {
            // Loads the XAML that supplies Logo, PageBackground and MainGrid, which are used
            // below.
            InitializeComponent();
        }

        #region Interface methods

        /// <summary>
        /// Returns four buttons in the order Back, Upload, Next, Menu; only Back and Upload get
        /// click handlers here. Upload has its image generated before it goes into the array, and
        /// CheckQueueStatus later shows or hides it by its Upload id.
        /// </summary>
        public BottomButton[] GetBottomButtonList()
        {
            BottomButton uploadButton = new BottomButton((int)BottomButtonImage.Upload);
            uploadButton.GenerateButton(StyleManager.GetImageSource("upload.png", ResourceType.Image));
            uploadButton.Click = (sender, ev) =>
            {
                Intent toSend = new Intent();
                // This is the same reload flag that a tile whose Procedure is "sitareload" adds
                // when tapped.
                toSend.AddValue(FieldName.sitareload, true);

                SendMessage(MessageSource.OnSiteSelected, toSend, "MainApp");
            };

            return new BottomButton[]
            {
                new BottomButton((int)BottomButtonImage.Back)
                {
                    Click = (sender, ev) =>
                    {
                        // Nothing happens unless the user answers Yes. The continuation may run
                        // off the UI thread, so Logout is posted back with
                        // BeginInvokeOnMainThread.
                        DisplayAlert(TranslateExtension.ResourceManager.GetString( "Alert"), TranslateExtension.ResourceManager.GetString( "LogOut"), TranslateExtension.ResourceManager.GetString( "Yes"), TranslateExtension.ResourceManager.GetString( "No")).ContinueWith(task =>
                        {
                            if (task.Result)
                            {
                                Device.BeginInvokeOnMainThread(() => Logout());
                            }
                        });
                    }
                },
                uploadButton,
                new BottomButton((int)BottomButtonImage.Next),
                new BottomButton((int)BottomButtonImage.Menu),
            };
        }

        public void LoadPageResources()
        {
            this.Logo.Source = StyleManager.GetImageSource("evaLogo.png", ResourceType.General);

            this.PageBackground.Source = StyleManager.GetImageSource("listview.jpg", ResourceType.Background);
            // Assigning StyleDictionary replaces the page's resource dictionary as a whole instead
            // of merging into it.
            this.Resources = StyleManager.StyleDictionary;
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The returned handler ignores every message, so the page reacts to none of the
            // messages passed through this interface.
            return (sender, args) =>
            {
            };
        }
        #endregion

        #region UI events

        /// <summary>
        /// Returning true consumes the hardware back press, so the platform never pops this page;
        /// the only way out is Logout after the user confirms.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            DisplayAlert(TranslateExtension.ResourceManager.GetString( "Alert"), TranslateExtension.ResourceManager.GetString( "LogOut"), TranslateExtension.ResourceManager.GetString( "Yes"), TranslateExtension.ResourceManager.GetString( "No")).ContinueWith(task =>
            {
                if (task.Result == true)
                {
                    Device.BeginInvokeOnMainThread(() => this.Logout());
                }
            });

            return true;
        }

        /// <summary>
        /// Because this is async void, errors in the awaited work are handled by the catches below.
        /// base.OnRefresh runs after the try/finally whether loading succeeded, failed or ended in
        /// logout.
        /// </summary>
        protected override async void OnRefresh()
        {
            MobileLogger.Log(EventID.Forms.Dashboard.EnterFunction);
            try
            {
                // Upload visibility is updated before the slow loading starts.
                this.CheckQueueStatus();

                // Times the whole load; the Add calls record named checkpoints, one after each
                // data fetch.
                using (var traceTimes = new TraceExecutionTime($"Method name: {nameof(OnRefresh)}", 1000, EventID.Forms.Dashboard.ExecutionExceeded))
                {
                    // The provider calls run on a pool thread, so every change to MainGrid inside
                    // this lambda is posted to the main thread.
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        // Only the first configuration returned for the operator is used.
                        var dashboard = base.UserSession.MobileDataProvider.GetOperatorDashboardConf(null, base.UserSession.LoggedOperator.IdOperator)?.FirstOrDefault();
                        traceTimes.Add("After GetOperatorDashboardConf");

                        Dictionary<OpDashboardGroup, List<OpDashboardControl>> groupDict = new Dictionary<OpDashboardGroup, List<OpDashboardControl>>();
                        // Groups come from the configured controls and are deduplicated by
                        // IdGroup, so each distinct group costs one GetOperatorDashboardData call;
                        // for example, controls in groups 3, 3 and 7 make two calls.
                        foreach (var group in dashboard.Controls.Select(d => d.Group).Distinct(q => q.IdGroup))
                        {
                            List<OpDashboardControl> dashboardControlList = base.UserSession.MobileDataProvider.GetOperatorDashboardData(
                                base.UserSession.LoggedOperator.IdOperator, group.IdDashboard, group.IdGroup, null, null);

                            traceTimes.Add("After GetOperatorDashboardData");

                            groupDict.AddOrReplace(group, dashboardControlList);
                        }

                        // A configuration with no controls yields no groups. The user is told
                        // there is nothing to show and is logged out, and no group views are
                        // built.
                        if (groupDict == null || groupDict.Count == 0)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoItemsToDisplay"), TranslateExtension.ResourceManager.GetString("OK"));

                                this.Logout();
                            });
                            return;
                        }
                        else
                        {
                            // Posts are queued in group order, so the grids reach MainGrid in the
                            // order GetDashboardGroups returns them.
                            foreach (View dashboardGroup in this.GetDashboardGroups(groupDict))
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    this.MainGrid.Children.Add(dashboardGroup);
                                });
                            }
                        }

                        traceTimes.Add("After create MainGrid");
                    });
                }
            }
            catch(DBCollectorWrapper.SessionNotValidException snvEx)
            {
                // A rejected session ends the refresh: the indicator is hidden, the user is told
                // the session expired, and Logout follows the alert.
                HideActivityIndicator();
                MobileLogger.Log(EventID.Forms.Installation.Exception, snvEx);

                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("SessionExpired"), TranslateExtension.ResourceManager.GetString("OK"));
                this.Logout();
            }
            catch (Exception ex)
            {
                // Any other failure is logged and also handed to ServiceQueue. The alert and
                // Logout are then posted to the main thread.
                MobileLogger.Log(EventID.Forms.Dashboard.Exception, ex);
                ServiceQueue.Add(ex);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString( "Alert"), TranslateExtension.ResourceManager.GetString( "UnexpectedErrorOccurredDuringConnectingToServer"), TranslateExtension.ResourceManager.GetString( "OK"));

                    this.Logout();
                });
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.Dashboard.ExitFunction);
            }

            base.OnRefresh();
        }

        protected override void OnDisappearing()
        {
            // Hides the indicator before leaving, so one shown for this page does not stay visible
            // after the page is gone.
            base.HideActivityIndicator();

            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Each return to the page rechecks the queue, so Upload visibility matches the queue
            // as it is now.
            this.CheckQueueStatus();
            base.HideActivityIndicator();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills one grid per group with that group's controls and places the grid on the dashboard
        /// according to the group's Width. Controls inside a group use a separate placement cursor
        /// of their own.
        /// </summary>
        private List<View> GetDashboardGroups(Dictionary<OpDashboardGroup, List<OpDashboardControl>> groupDict)
        {
            List<View> views = new List<View>();

            // The layout cursor starts at column 0 with a span of 0. A row of -1 means no row has
            // been placed yet. Utils.ToViewColumnRow returns the advanced cursor, which is fed
            // into the next group's placement.
            int column = 0, columnSpan = 0, row = -1;

            foreach (var item in groupDict)
            {
                Grid grid = this.GetGroupGrid(item.Key);

                foreach (var dashboardControl in this.GetDashboardControls(item.Value))
                {
                    grid.Children.Add(dashboardControl);
                }

                // The out arguments overwrite the cursor with its advanced state, so each group's
                // position depends on every group placed before it.
                views.Add(Utils.ToViewColumnRow(grid, item.Key.Width, column, columnSpan, row, out column, out columnSpan, out row));
            }

            return views;
        }

        private Grid GetGroupGrid(OpDashboardGroup group)
        {
            Grid grid = new Grid();

            // Twelve equal star columns make each column one twelfth of the group's width. The
            // column positions that controls receive from Utils.ToViewColumnRow refer to these
            // columns.
            for (int colIndex = 0; colIndex < 12; colIndex++)
            {
                ColumnDefinition colDef = new ColumnDefinition()
                {
                    Width = new GridLength(1, GridUnitType.Star),
                };
                grid.ColumnDefinitions.Add(colDef);
            }

            return grid;
        }

        private List<View> GetDashboardControls(List<OpDashboardControl> dashboardControlList)
        {
            List<View> views = new List<View>();

            // The cursor restarts for each group, so every group lays out its controls from its
            // own first cell.
            int column = 0, columnSpan = 0, row = -1;

            foreach (var dashboardControl in dashboardControlList)
            {
                View view = this.GetDashboardControl(dashboardControl);
                // A control that yields no view is skipped without moving the cursor, so the next
                // control takes the place it would have used.
                if (view != null)
                {
                    views.Add(Utils.ToViewColumnRow(view, dashboardControl.Width, column, columnSpan, row, out column, out columnSpan, out row));
                }
            }

            return views;
        }

        private View GetDashboardControl(OpDashboardControl dashboardControl)
        {
            // Only Tile controls are drawn; every other class returns null and is dropped by the
            // caller. The as cast also yields null when a control marked Tile is not an
            // OpTileControl, and GetDashboardTile then returns null.
            switch (dashboardControl.Class)
            {
                case DashboardItemClass.Tile:
                    return GetDashboardTile(dashboardControl as OpTileControl, false);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Draws one dashboard tile: icon, amount and header text on the tile's colours. A tap
        /// sends the selection (the plugin named by the tile's Procedure, its reference type and
        /// the intervention type the dashboard was opened with) to the main application.
        /// </summary>
        private View GetDashboardTile(OpTileControl tile, bool isSelected)
        {
            if (tile == null)
            {
                return null;
            }

            // The three auto-height rows hold the icon, amount and header. A part that is left out
            // takes no height, so a tile is only as tall as what it shows.
            Grid tileGrid = new Grid { RowSpacing = 0, Padding = new Thickness(5) };
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // The icon comes with the tile as file bytes, or only by its file name, which is then
            // taken from the application's icons.
            ImageSource iconSource = null;
            // FileBytes takes priority over PhysicalFileName when both are set.
            if (tile.IconVisible && tile.Icon != null && tile.Icon.FileBytes != null)
            {
                byte[] iconBytes = tile.Icon.FileBytes;
                // The bytes are captured once, and the factory builds a new MemoryStream on each
                // call, so the image can be loaded again from a fresh stream.
                iconSource = ImageSource.FromStream(() => new MemoryStream(iconBytes));
            }
            else if (tile.IconVisible && tile.Icon != null && !string.IsNullOrEmpty(tile.Icon.PhysicalFileName))
            {
                iconSource = StyleManager.GetImageSource(tile.Icon.PhysicalFileName, ResourceType.Icon);
            }

            if (iconSource != null)
            {
                tileGrid.Children.Add(new Image
                {
                    Source = iconSource,
                    HeightRequest = MaxIconSize,
                    WidthRequest = MaxIconSize,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center
                }, 0, 0);
            }

            // Both the visibility flag and a non-null Amount are required; Convert.ToString
            // formats the value with the current culture.
            if (tile.AmountVisible && tile.Amount != null)
            {
                tileGrid.Children.Add(new Label
                {
                    Text = Convert.ToString(tile.Amount),
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                }, 0, 1);
            }

            // Both the flag and a non-null TextHeader are required; a null Description gives an
            // empty label in the row.
            if (tile.TexHeaderVisible && tile.TextHeader != null)
            {
                tileGrid.Children.Add(new Label
                {
                    Text = tile.TextHeader.Description,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap
                }, 0, 2);
            }

            // GetDashboardControl always passes isSelected as false, so SelectColor goes unused on
            // that path. With no colour at all, the frame falls back to white.
            var tileColor = isSelected && tile.SelectColor.HasValue ? tile.SelectColor : tile.BackgroundColor;

            // HasShadow only tests whether ShadowColor is present; the colour itself is never
            // applied. Only the first BorderRadius entry is used, and a null or empty list gives
            // square corners.
            Frame tileFrame = new Frame
            {
                Content = tileGrid,
                Padding = new Thickness(0),
                HasShadow = tile.ShadowColor.HasValue,
                CornerRadius = tile.BorderRadius != null && tile.BorderRadius.Count > 0 ? tile.BorderRadius[0] : 0,
                BackgroundColor = tileColor.HasValue ? Color.FromRgba(tileColor.Value.R, tileColor.Value.G, tileColor.Value.B, tileColor.Value.A) : Color.White
            };

            if (tile.BorderColor.HasValue)
            {
                tileFrame.BorderColor = Color.FromRgba(tile.BorderColor.Value.R, tile.BorderColor.Value.G, tile.BorderColor.Value.B, tile.BorderColor.Value.A);
            }

            TapGestureRecognizer tileTap = new TapGestureRecognizer();
            tileTap.Tapped += (sender, e) =>
            {
                MobileLogger.Log(EventID.Forms.Dashboard.TileClick, MobileLogger.Params(tile.TextHeader?.Description, tile.Procedure));

                Intent toSend = new Intent();

                // The tile's Procedure names the plugin to start (a MobilePlugin name); a tile
                // without one only carries its reference type.
                MobilePlugin plugin;
                // Procedure is matched against MobilePlugin names case-insensitively. A null,
                // empty or unmatched value falls back to MobilePlugin.Empty.
                if (!Enum.TryParse(tile.Procedure, true, out plugin))
                {
                    plugin = MobilePlugin.Empty;
                }
                toSend.AddValue(FieldName.MobilePlugin, plugin);

                if (tile.ReferenceType.HasValue)
                {
                    toSend.AddValue(FieldName.RefType, tile.ReferenceType.Value);
                }

                if (string.Equals(tile.Procedure, nameof(FieldName.sitareload), StringComparison.OrdinalIgnoreCase))
                {
                    toSend.AddValue(FieldName.sitareload, true);
                }

                // The intervention type is read from the page's own Intent and is forwarded only
                // when it is a non-empty string.
                var interventionType = Intent?.TryGetValue<string>(FieldName.InterventionType, false);
                if (!string.IsNullOrEmpty(interventionType))
                {
                    toSend.AddValue(FieldName.InterventionType, interventionType);
                }

                SendMessage(MessageSource.OnSiteSelected, toSend, "MainApp");
            };
            tileFrame.GestureRecognizers.Add(tileTap);

            return tileFrame;
        }

        /// <summary>
        /// Static helper for callers that hold only a BasePage; it forwards the call to that page.
        /// </summary>
        public static void HideActivityIndicator(BasePage currentPage)
        {
            currentPage.HideActivityIndicator();
        }

        public void CheckQueueStatus()
        {
            try
            {
                // The as cast gives null when GetQueue returns anything other than a
                // List<QUEUE_LIST>, which counts as an empty queue and hides Upload. Entries
                // belonging to other operators are ignored.
                var queueEntries = base.UserSession.MobileDataProvider.GetQueue() as List<QUEUE_LIST>;
                queueEntries = queueEntries?.FindAll(q => q.ID_OPERATOR == base.UserSession.LoggedOperator.IdOperator);
                if (queueEntries == null || queueEntries.Count == 0)
                {
                    base.HideBottomButton((int)BottomButtonImage.Upload);
                }
                else
                {
                    base.ShowBottomButton((int)BottomButtonImage.Upload);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the Upload button keeps its previous visibility.
                MobileLogger.Log(EventID.Forms.Dashboard.Exception, ex);
            }
        }
        #endregion
    }
}
