/*
 * Builds the location-selection page entirely in code. The constructor runs InitializeComponent,
 * which assigns every control field. It stacks a background image under a four-row grid: a
 * navigation bar, a coordinates label beside an activity indicator, a map area and a back/continue
 * footer. The map area holds a web view bound to EvaluateJavascript, a description label, a picker
 * and two buttons. Styles and row definitions come from application resources, and text comes from
 * TranslateExtension.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.DataManager;
using LORROTEC.Suite.UI.Business.Objects.Locations;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Business.Objects.WorkOrders;
using LORROTEC.Logger.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Forms.WorkOrders.ViewModels;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectLocation: BasePage, IMapPage
	{
        private Image PageBackground;
        private NavigationBar NavigationBar;
        private Label lCurrentCoordinates;
        private ActivityIndicator pbCoordinates;
        private Grid gridMapView;
        /// <summary>
        /// Its JavaScript property is bound by path, so the page's BindingContext must expose
        /// EvaluateJavascript.
        /// </summary>
        private MapWebView webView2;
        private Label lDescr;
        private Picker pPicker;
        private Button bWorkOrderList;
        private Button bContact;
        private Button bBack;
        private Button bContinue;

        public SelectLocation ()
		{
			InitializeComponent ();
		}

        private void InitializeComponent()
        {
            var backgroundLayout = new RelativeLayout();

            PageBackground = new Image
            {
                Opacity = 1d,
                Aspect = Aspect.AspectFill
            };
            FillParent(PageBackground);
            backgroundLayout.Children.Add(PageBackground);

            var contentGrid = new Grid();
            FillParent(contentGrid);

            var rowsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                RowDefinitions = GetStaticResource<RowDefinitionCollection>("FourRowDefinitionCollection")
            };

            // Header
            var headerLayout = new RelativeLayout
            {
                Style = GetStaticResource<Style>("HeaderRelativeLayout")
            };
            Grid.SetRow(headerLayout, 0);

            var headerStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical
            };
            FillParent(headerStack);

            NavigationBar = new NavigationBar
            {
                Title = Translate("ChooseLocation"),
                ArrowColor = GetStaticResource<string>("WhiteAlpha"),
                TitleStyle = GetStaticResource<Style>("HeaderLabel")
            };
            headerStack.Children.Add(NavigationBar);
            headerLayout.Children.Add(headerStack);
            rowsGrid.Children.Add(headerLayout);

            // Current coordinates
            var coordinatesLayout = new RelativeLayout
            {
                Style = GetStaticResource<Style>("HeaderRelativeLayout")
            };
            Grid.SetRow(coordinatesLayout, 1);

            var coordinatesStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical
            };
            FillParent(coordinatesStack);

            var coordinatesFrame = new Frame
            {
                Style = GetStaticResource<Style>("FrameWithBorder"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10d, 0d, 10d, 0d),
                Margin = new Thickness(80d, 0d, 80d, 0d)
            };
            FillParent(coordinatesFrame);

            var coordinatesRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            FillParent(coordinatesRow);

            lCurrentCoordinates = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40d,
                Margin = new Thickness(10d, 0d, 10d, 0d),
                Text = Translate("CheckingGPSCoordinates")
            };
            coordinatesRow.Children.Add(lCurrentCoordinates);

            pbCoordinates = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Color = Color.Blue,
                HeightRequest = 40d,
                WidthRequest = 40d
            };
            coordinatesRow.Children.Add(pbCoordinates);

            coordinatesFrame.Content = coordinatesRow;
            coordinatesStack.Children.Add(coordinatesFrame);
            coordinatesLayout.Children.Add(coordinatesStack);
            rowsGrid.Children.Add(coordinatesLayout);

            // Map
            gridMapView = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStaticResource<Style>("GridView")
            };
            Grid.SetRow(gridMapView, 2);
            gridMapView.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60d, GridUnitType.Star) });
            gridMapView.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15d, GridUnitType.Star) });
            gridMapView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridMapView.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70d, GridUnitType.Star) });
            gridMapView.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30d, GridUnitType.Star) });

            webView2 = new MapWebView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10d, 0d, 10d, 0d)
            };
            webView2.SetBinding(MapWebView.EvaluateJavascriptProperty, "EvaluateJavascript");
            Grid.SetRow(webView2, 0);
            Grid.SetColumnSpan(webView2, 2);
            gridMapView.Children.Add(webView2);

            lDescr = new Label
            {
                Text = Translate("NoWorkorderFoundInTheArea"),
                Margin = new Thickness(2d, 0d, 0d, 0d),
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(lDescr, 0);
            Grid.SetRow(lDescr, 1);
            gridMapView.Children.Add(lDescr);

            var pickerFrame = new Frame
            {
                Style = GetStaticResource<Style>("FrameWithBorder"),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0d, 0d, 0d, 0d),
                Margin = new Thickness(0d, 2d, 10d, 2d)
            };
            Grid.SetColumn(pickerFrame, 1);
            Grid.SetRow(pickerFrame, 1);

            pPicker = new Picker
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10d, 0d, 10d, 0d)
            };
            pickerFrame.Content = pPicker;
            gridMapView.Children.Add(pickerFrame);

            var mapButtons = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(80d, 0d, 80d, 0d)
            };
            Grid.SetRow(mapButtons, 2);
            Grid.SetColumnSpan(mapButtons, 2);
            FillParent(mapButtons);

            bWorkOrderList = new Button
            {
                Text = Translate("WorkOrderList"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStaticResource<Style>("ButtonAddtionalMap"),
                Margin = new Thickness(0d, 0d, 0d, 10d),
                FontSize = GetMapButtonFontSize()
            };
            mapButtons.Children.Add(bWorkOrderList);

            bContact = new Button
            {
                Text = Translate("Contact"),
                Margin = new Thickness(0d, 0d, 0d, 10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetStaticResource<Style>("ButtonAddtionalMap"),
                FontSize = GetMapButtonFontSize()
            };
            mapButtons.Children.Add(bContact);

            gridMapView.Children.Add(mapButtons);
            rowsGrid.Children.Add(gridMapView);

            // Footer
            var footer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(2d, 2d, 2d, 2d),
                BackgroundColor = Color.White
            };
            Grid.SetRow(footer, 3);

            var footerButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            bBack = new Button
            {
                Text = Translate("Back"),
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Style = GetStaticResource<Style>("ButtoWithFill"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            footerButtons.Children.Add(bBack);

            bContinue = new Button
            {
                Text = Translate("Continue"),
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Style = GetStaticResource<Style>("ButtoWithFill"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            footerButtons.Children.Add(bContinue);

            footer.Children.Add(footerButtons);
            rowsGrid.Children.Add(footer);

            contentGrid.Children.Add(rowsGrid);
            backgroundLayout.Children.Add(contentGrid);

            var pageGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            pageGrid.Children.Add(backgroundLayout);

            var pageLayout = new StackLayout();
            pageLayout.Children.Add(pageGrid);

            Content = pageLayout;
        }

        private static void FillParent(View view)
        {
            // These constraints take effect only when the view sits inside a RelativeLayout.
            RelativeLayout.SetWidthConstraint(view, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(view, Constraint.RelativeToParent(parent => parent.Height));
        }

        private static T GetStaticResource<T>(string key)
        {
            // If the key is missing or the resource has another type, this throws.
            return (T)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // ProvideValue receives a null service provider, so the extension must work without
            // one.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static double GetMapButtonFontSize()
        {
            // Only iOS gets an explicit size of 15.
            return Device.RuntimePlatform == Device.iOS ? 15d : 0d;
        }
    }
}
