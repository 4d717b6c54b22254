/*
 * Builds a location list page entirely in code and passes its data, sorting and map work to the
 * page's view model. The constructor lays out a header with two counters and four sort columns, a
 * pull-to-refresh list whose items and refresh command come from bindings, and a map view and busy
 * indicator that share the list's grid row. Toolbar entries and search-bar events change the view
 * model's filter order and reload the locations. CreateOrUpdateMap hands map rendering to the view
 * model and logs any exception it throws.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    using System;
    using System.Collections.Generic;
    using Business.Objects;
    using Business.Objects.Enums;
    using Common.Forms.Location.ViewModels;
    using Core;
    using Core.Converters;
    using Core.Enums;
    using Core.Utils;
    using Controls.Map.Interfaces;
    using FFImageLoading.Forms;
    using FFImageLoading.Transformations;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Common;
    using Core.Interfaces;
    using DependencyServiceInterfaces;
    using Data.DB;
    using Log = Common.Logs.Log;
    using Color = Xamarin.Forms.Color;
    using DeviceOrientation = DependencyServiceInterfaces.Enums.DeviceOrientation;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationList: BasePage, IMapPage
    {

        #region Fields
        /// <summary>
        /// Every control below is created by InitializeComponent in this file. The counter and
        /// sort-column labels and images are given no text or image source here, so something else
        /// must fill them in after construction.
        /// </summary>
        private SearchBar MapSearchView;
        private Image ListViewBackground;
        private StackLayout NavigationArrowStackLayout;
        private CachedImage NavigationArrow;
        private CachedImage applicationLogo;
        private CachedImage locationWithoutProblem;
        private Label locationWithoutProblemCount;
        private CachedImage locationWithProblem;
        private Label locationWithProblemCount;
        private StackLayout fuelStatusStack;
        private Label fuelStatusLabel;
        private CachedImage fuelStatusIcon;
        private CachedImage fuelStatusSortIcon;
        private StackLayout locationStack;
        private Label locationLabel;
        private CachedImage locationIcon;
        private CachedImage locationSortIcon;
        private StackLayout readoutDateStack;
        private Label readoutDateLabel;
        private CachedImage readoutDateIcon;
        private CachedImage readoutDateSortIcon;
        private StackLayout deviceStatusStack;
        private Label deviceStatusLabel;
        private CachedImage deviceStatusIcon;
        private CachedImage deviceStatusSortIcon;
        private SearchBar SearchView;
        private Label listviewInfoLabel;
        private ListView ItemsListView;
        private Controls.Map.MapWebView MapView;
        private Controls.Common.ActivityIndicator ActivityIndicatorGrid;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public Grid Grid
        {
            // The page keeps no grid of its own; reading or writing this property goes straight to
            // the view model's Grid.
            get
            {
                return viewModel.Grid;
            }
            set
            {
                viewModel.Grid = value;
            }
        }
        /// <summary>
        ///     Sets the on appearing actions.
        /// </summary>
        protected override void setOnAppearingActions()
        {
            // Queues an action for the page's appearing actions, so the LocationList menu items
            // are shown each time those actions run rather than once at construction.
            actionOnAppearing.Add(() =>
            {
                ShowMenuItems(Common.Constants.ListItemType.LocationList);
            });

        }

        /// <summary>
        ///     Sets all order by types.
        /// </summary>
        protected override void setToolBarActions()
        {
            // Each localized label maps to an order type. Location appears twice, with true for
            // the normal order and false for the reversed one. The collection initializer calls
            // Add for each entry, so the five labels must all differ: a repeated label throws when
            // the dictionary is built.
            actionsToolBar = new Dictionary<string, Action>
            {
                {lng.OrderBy.DeviceStatus, () => setOrderByType(LocationOrderByType.DeviceStatus) },
                {lng.OrderBy.Readoutdate, () => setOrderByType(LocationOrderByType.SorterDate) },
                {lng.OrderBy.Location, () => setOrderByType(LocationOrderByType.Location,true)},
                {lng.OrderBy.LocationReverse, () => setOrderByType(LocationOrderByType.Location,false)},
                {lng.OrderBy.FuelStatus, () => setOrderByType(LocationOrderByType.FuelStatus)}
            };
        }

        /// <summary>
        /// Create or Update a map
        /// </summary>
        /// <param name="webViewContainer">The content of the WebView</param>
        /// <param name="webview">The WebView control</param>
        /// <param name="screenWidth">The width of the device</param>
        /// <param name="screenHeight">The height of the device</param>
        public async void CreateOrUpdateMap(string webViewContainer, WebView webview, double screenWidth, double screenHeight)
        {
            try
            {

                // Any exception thrown by the view model while it builds the map is logged here
                // and not passed on to the caller.
                viewModel.LocationsMap(webViewContainer, webview, screenWidth, screenHeight);

            }
            catch (Exception ex)
            {
                Log.LogException(ex);
            }
        }


        #endregion

        #region Constructor
        public LocationList()
        {
            // Builds the whole visual tree. The header is an 8-column grid with widths 52, 1,
            // star, 1, 100, 1, 52 and 20, and rows of 32, 1 and 42. The sort columns go in columns
            // 0, 2, 4 and 6 of the last row, with separators in the 1-unit columns between them.
            // Below it, the root grid's second row stacks the list, the hidden map and the visible
            // busy indicator in that order, so later children are drawn on top.
            InitializeComponent();        
            // Copies the page's current Height and Width into the view model once, after
            // InitializeComponent has set Content.
            viewModel.screenHeight = this.Height;
            viewModel.screenWidth = this.Width;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Builds the page layout.
        /// </summary>
        private void InitializeComponent()
        {
            var companyColor = (Color)FindStaticResource("CompanyColor");

            MapSearchView = new SearchBar { IsVisible = false, HeightRequest = 40 };
            Grid.SetRow(MapSearchView, 0);
            MapSearchView.SearchButtonPressed += SearchButtonPressed;
            MapSearchView.TextChanged += TextChanged;

            ListViewBackground = new Image { Opacity = 1, Aspect = Aspect.Fill };

            // Header: navigation arrow and application logo
            NavigationArrow = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = false,
                Aspect = Aspect.AspectFit,
                HeightRequest = 32,
                Margin = new Thickness(0, 0, 10, 0),
                Source = ImageSource.FromFile("arrowBack.png")
            };
            NavigationArrow.Transformations.Add(CreateTint((string)FindStaticResource("CompanyColorAlpha")));

            NavigationArrowStackLayout = new StackLayout { Margin = new Thickness(10, 0, 10, 0) };
            NavigationArrowStackLayout.Children.Add(NavigationArrow);

            applicationLogo = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFit,
                HeightRequest = 32
            };

            var logoStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(logoStack, 0);
            Grid.SetColumn(logoStack, 0);
            Grid.SetColumnSpan(logoStack, 3);
            logoStack.Children.Add(NavigationArrowStackLayout);
            logoStack.Children.Add(applicationLogo);

            // Header: location counters
            locationWithoutProblem = CreateCounterImage(LayoutOptions.End);
            locationWithoutProblemCount = CreateCounterLabel(companyColor);
            var withoutProblemStack = CreateCounterStack(4, locationWithoutProblem, locationWithoutProblemCount);

            locationWithProblem = CreateCounterImage(LayoutOptions.Center);
            locationWithProblemCount = CreateCounterLabel(companyColor);
            var withProblemStack = CreateCounterStack(6, locationWithProblem, locationWithProblemCount);

            var headerLine = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("CompanyColor"),
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerLine, 1);
            Grid.SetColumn(headerLine, 0);
            Grid.SetColumnSpan(headerLine, 8);

            // Header: sort columns
            fuelStatusLabel = CreateSortLabel(companyColor);
            fuelStatusIcon = CreateSortColumnIcon();
            fuelStatusSortIcon = CreateSortIndicator();
            fuelStatusStack = CreateSortColumn(0, fuelStatusLabel, fuelStatusIcon, fuelStatusSortIcon);

            locationLabel = CreateSortLabel(companyColor);
            locationIcon = CreateSortColumnIcon();
            locationSortIcon = CreateSortIndicator();
            locationStack = CreateSortColumn(2, locationLabel, locationIcon, locationSortIcon);

            readoutDateLabel = CreateSortLabel(companyColor);
            readoutDateIcon = CreateSortColumnIcon();
            readoutDateSortIcon = CreateSortIndicator();
            readoutDateStack = CreateSortColumn(4, readoutDateLabel, readoutDateIcon, readoutDateSortIcon);

            deviceStatusLabel = CreateSortLabel(companyColor);
            deviceStatusIcon = CreateSortColumnIcon();
            deviceStatusSortIcon = CreateSortIndicator();
            deviceStatusStack = CreateSortColumn(6, deviceStatusLabel, deviceStatusIcon, deviceStatusSortIcon);

            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(52) },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition(),
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = new GridLength(100) },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = new GridLength(52) },
                    new ColumnDefinition { Width = new GridLength(20) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(32) },
                    new RowDefinition { Height = new GridLength(1) },
                    new RowDefinition { Height = new GridLength(42) }
                }
            };
            headerGrid.Children.Add(logoStack);
            headerGrid.Children.Add(withoutProblemStack);
            headerGrid.Children.Add(CreateSeparator(0, 5));
            headerGrid.Children.Add(withProblemStack);
            headerGrid.Children.Add(headerLine);
            headerGrid.Children.Add(fuelStatusStack);
            headerGrid.Children.Add(CreateSeparator(2, 1));
            headerGrid.Children.Add(locationStack);
            headerGrid.Children.Add(CreateSeparator(2, 3));
            headerGrid.Children.Add(readoutDateStack);
            headerGrid.Children.Add(CreateSeparator(2, 5));
            headerGrid.Children.Add(deviceStatusStack);

            var header = new StackLayout
            {
                Padding = new Thickness(10),
                BackgroundColor = (Color)FindStaticResource("ListViewHeader")
            };
            header.Children.Add(new StackLayout { HorizontalOptions = LayoutOptions.StartAndExpand });
            header.Children.Add(headerGrid);
            header.Children.Add(new StackLayout { HorizontalOptions = LayoutOptions.EndAndExpand });

            // List
            SearchView = new SearchBar { IsVisible = false, HeightRequest = 40 };
            SearchView.SearchButtonPressed += SearchButtonPressed;
            SearchView.TextChanged += TextChanged;

            listviewInfoLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            listviewInfoLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            listviewInfoLabel.FontSize = 15;
            listviewInfoLabel.IsVisible = false;
            listviewInfoLabel.Opacity = 0.6;

            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
                Margin = new Thickness(10, 0, 10, 0)
            };
            ItemsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("ListViewItems", BindingMode.TwoWay));
            ItemsListView.SetBinding(ListView.RefreshCommandProperty, new Binding("LoadItemsCommand"));
            ItemsListView.Refreshing += ItemsListView_Refreshing;
            var itemTemplateLoader = new LocationItemTemplateLoader { root = this };
            ItemsListView.ItemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);

            var listStack = new StackLayout { BackgroundColor = Color.Transparent };
            listStack.Children.Add(header);
            listStack.Children.Add(SearchView);
            listStack.Children.Add(listviewInfoLabel);
            listStack.Children.Add(ItemsListView);

            var relativeLayout = new RelativeLayout();
            Grid.SetRow(relativeLayout, 1);
            relativeLayout.Children.Add(ListViewBackground,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));
            relativeLayout.Children.Add(listStack,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            // Map and activity indicator
            MapView = new Controls.Map.MapWebView { IsVisible = false };
            Grid.SetRow(MapView, 1);

            ActivityIndicatorGrid = new Controls.Common.ActivityIndicator { IsVisible = true };
            Grid.SetRow(ActivityIndicatorGrid, 1);
            ActivityIndicatorGrid.ShowActivityIndicator = true;

            var rootGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, -10),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition()
                }
            };
            rootGrid.Children.Add(MapSearchView);
            rootGrid.Children.Add(relativeLayout);
            rootGrid.Children.Add(MapView);
            rootGrid.Children.Add(ActivityIndicatorGrid);

            var rootStack = new StackLayout { BackgroundColor = Color.White };
            rootStack.Children.Add(rootGrid);
            Content = rootStack;
        }

        /// <summary>
        /// Looks in the page's own resources first, so a page-level key overrides an
        /// application-level one. Otherwise it reads the key straight from the application
        /// dictionary's indexer.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// The solid-colour tint is turned on only when the runtime platform is iOS or Android; on
        /// any other platform it stays off.
        /// </summary>
        private static TintTransformation CreateTint(string hexColor)
        {
            return new TintTransformation
            {
                HexColor = hexColor,
                EnableSolidColor = Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android
            };
        }

        private static CachedImage CreateCounterImage(LayoutOptions horizontalOptions)
        {
            return new CachedImage
            {
                HorizontalOptions = horizontalOptions,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFit,
                HeightRequest = 16,
                WidthRequest = 16
            };
        }

        private static Label CreateCounterLabel(Color textColor)
        {
            var label = new Label();
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            label.FontSize = 14;
            label.TextColor = textColor;
            label.VerticalOptions = LayoutOptions.Center;
            label.VerticalTextAlignment = TextAlignment.Center;
            return label;
        }

        /// <summary>
        /// Places the image and count side by side in row 0 of the header grid. The counters use
        /// columns 4 and 6, with a separator in column 5 between them.
        /// </summary>
        private static StackLayout CreateCounterStack(int column, CachedImage image, Label label)
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(stack, 0);
            Grid.SetColumn(stack, column);
            stack.Children.Add(image);
            stack.Children.Add(label);
            return stack;
        }

        /// <summary>
        /// The separator is 1 unit wide and aligned to the end of its cell. Placed in the 1-unit
        /// header columns, it draws a vertical line in the company colour.
        /// </summary>
        private BoxView CreateSeparator(int row, int column)
        {
            var separator = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("CompanyColor"),
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(separator, row);
            Grid.SetColumn(separator, column);
            return separator;
        }

        private static Label CreateSortLabel(Color textColor)
        {
            var label = new Label();
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            label.FontSize = 8;
            label.TextColor = textColor;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.HorizontalOptions = LayoutOptions.CenterAndExpand;
            label.LineBreakMode = LineBreakMode.TailTruncation;
            return label;
        }

        private CachedImage CreateSortColumnIcon()
        {
            var icon = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFit,
                WidthRequest = 32,
                HeightRequest = 32
            };
            icon.Transformations.Add(CreateTint((string)FindStaticResource("CompanyColorAlpha")));
            return icon;
        }

        /// <summary>
        /// The negative bottom margin lets this small indicator overlap downward. Aligned to End
        /// and Start, it sits over the top-right corner of the column icon that shares its grid
        /// cell.
        /// </summary>
        private static CachedImage CreateSortIndicator()
        {
            return new CachedImage
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFit,
                HeightRequest = 12,
                WidthRequest = 12,
                Margin = new Thickness(0, 0, 0, -10)
            };
        }

        /// <summary>
        /// The label goes above a one-cell grid that holds the icon and the sort indicator on top
        /// of each other. The whole stack sits in row 2 at the given column.
        /// </summary>
        private static StackLayout CreateSortColumn(int column, Label label, CachedImage icon, CachedImage sortIcon)
        {
            var stack = new StackLayout();
            Grid.SetColumn(stack, column);
            Grid.SetRow(stack, 2);
            stack.Children.Add(label);
            var iconGrid = new Grid();
            iconGrid.Children.Add(icon);
            iconGrid.Children.Add(sortIcon);
            stack.Children.Add(iconGrid);
            return stack;
        }

        #endregion

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            // A null text counts as empty. While the text has fewer than three characters, each
            // change moves SorterDate, Alert and Location ordering to their grouped variants and
            // reloads the list. For example, typing "ab" reloads twice, but a third character does
            // not reload until the search button is pressed.
            if ((SearchView.Text ?? string.Empty).Length < 3)
            {
                if (viewModel.Filter.OrderByType == LocationOrderByType.SorterDate)
                    viewModel.Filter.OrderByType = LocationOrderByType.GroupSorterDate;
                else if (viewModel.Filter.OrderByType == LocationOrderByType.Alert)
                    viewModel.Filter.OrderByType = LocationOrderByType.GroupAlert;
                else if (viewModel.Filter.OrderByType == LocationOrderByType.Location)
                    viewModel.Filter.OrderByType = LocationOrderByType.GroupLocation;
                else if (viewModel.Filter.OrderByType == LocationOrderByType.DeviceStatus)
                    viewModel.Filter.OrderByType = LocationOrderByType.DeviceStatus;
                else if (viewModel.Filter.OrderByType == LocationOrderByType.FuelStatus)
                    viewModel.Filter.OrderByType = LocationOrderByType.FuelStatus;

                viewModel.LoadLocationObjects();
            }
        }

        private void SearchButtonPressed(object sender, EventArgs e)
        {
            // Reloads whatever the text length is, so pressing search is the only way a query of
            // three or more characters reaches the view model from here.
            viewModel.LoadLocationObjects();
        }
    }

}
