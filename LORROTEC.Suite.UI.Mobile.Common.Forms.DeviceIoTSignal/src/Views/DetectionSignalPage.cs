/*
 * Builds the page's whole UI in code instead of XAML: a full-size background image, a three-row
 * grid, and two images on top. The grid holds a translated navigation header, a list and a
 * Back/Continue footer. The list binds its items to "ListViewItems" and its pull-to-refresh to
 * "LoadItemsCommand" on the binding context. Text comes from GetTranslation and styles from
 * GetStaticResource.
 */
#pragma warning disable RECS0108 // Warns about static fields in generic types
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Business.Objects.DeviceIoTSignals;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Devices;
using LORROTEC.Suite.UI.Business.Objects.Cylinders;
using LORROTEC.Suite.UI.Business.Services.Interfaces.GateMan;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Customers;
using LORROTEC.Suite.UI.Business.Objects.MasterData;
using LORROTEC.Suite.UI.Mobile.Common.Forms.CommonObjects;
using LORROTEC.Suite.UI.Business.Objects.Common;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DetectionSignal : BasePage
	{        
        #region Fields
        private RelativeLayout mainLayout;
        private Image PageBackGround;
        private NavigationBar NavigationBar;
        private ListView ItemsListView;
        private Button bBack;
        private Button bNext;
        /// <summary>
        /// Shares a horizontal stack with bDialError, placed at half the width minus 50 and 30% of
        /// the height plus 45; on a 400×800 page that is (150, 285).
        /// </summary>
        private Image bError;
        private Image bDialError;
        #endregion

        #region Constructor
        public DetectionSignal ()
		{
			InitializeComponent();
		}
		#endregion

        #region Layout
        /// <summary>
        /// Children are added to mainLayout from back to front, so the error images are drawn over
        /// the grid and the grid over the background.
        /// </summary>
        private void InitializeComponent()
        {
            PageBackGround = new Image
            {
                Opacity = 1d,
                Aspect = Aspect.AspectFill
            };

            NavigationBar = new NavigationBar
            {
                Title = GetTranslation("TakePhoto"),
                TitleAlignment = Alignment.Center,
                TitleStyle = (Style)GetStaticResource("HeaderLabel"),
                ArrowColor = (string)GetStaticResource("WhiteAlpha"),
                BackgroundColor = Color.Transparent
            };

            var headerStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical
            };
            headerStack.Children.Add(NavigationBar);

            var headerLayout = new RelativeLayout
            {
                Style = (Style)GetStaticResource("HeaderRelativeLayout")
            };
            headerLayout.Children.Add(headerStack,
                null,
                null,
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height));
            Grid.SetRow(headerLayout, 0);

            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement);
            ItemsListView.SetBinding(ListView.ItemsSourceProperty, "ListViewItems", BindingMode.TwoWay);
            ItemsListView.VerticalOptions = LayoutOptions.FillAndExpand;
            ItemsListView.HorizontalOptions = LayoutOptions.FillAndExpand;
            ItemsListView.HasUnevenRows = true;
            ItemsListView.IsPullToRefreshEnabled = true;
            ItemsListView.SetBinding(ListView.RefreshCommandProperty, "LoadItemsCommand");
            ItemsListView.Margin = new Thickness(10d, 0d, 10d, 0d);
            ItemsListView.Style = (Style)GetStaticResource("ListView");
            ItemsListView.ItemTemplate = new DataTemplate(LoadItemTemplate);

            var listStack = new StackLayout
            {
                BackgroundColor = Color.White
            };
            Grid.SetRow(listStack, 1);
            listStack.Children.Add(ItemsListView);

            bBack = new Button
            {
                Text = GetTranslation("Back"),
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Style = (Style)GetStaticResource("ButtoWithFill"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            bNext = new Button
            {
                Text = GetTranslation("Continue"),
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Style = (Style)GetStaticResource("ButtoWithFill"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var buttonsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            buttonsStack.Children.Add(bBack);
            buttonsStack.Children.Add(bNext);

            var footerStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(2d, 2d, 2d, 2d),
                BackgroundColor = Color.White
            };
            Grid.SetRow(footerStack, 2);
            footerStack.Children.Add(buttonsStack);

            var contentGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                RowDefinitions = (RowDefinitionCollection)GetStaticResource("FourSmallRowDefinitionCollection"),
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            contentGrid.Children.Add(headerLayout);
            contentGrid.Children.Add(listStack);
            contentGrid.Children.Add(footerStack);

            bError = new Image
            {
                HeightRequest = 100d,
                WidthRequest = 100d,
                Aspect = Aspect.AspectFill
            };

            bDialError = new Image
            {
                HeightRequest = 100d,
                WidthRequest = 100d,
                Aspect = Aspect.AspectFill
            };

            var errorStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0d, 0d, 20d, 0d)
            };
            errorStack.Children.Add(bError);
            errorStack.Children.Add(bDialError);

            mainLayout = new RelativeLayout();
            mainLayout.Children.Add(PageBackGround,
                null,
                null,
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height));
            mainLayout.Children.Add(contentGrid,
                null,
                null,
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height));
            mainLayout.Children.Add(errorStack,
                Constraint.RelativeToParent(parent => parent.Width * 0.5 - 50d),
                Constraint.RelativeToParent(parent => parent.Height * 0.3 + 45d));

            var rootGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.Children.Add(mainLayout);

            var rootStack = new StackLayout();
            rootStack.Children.Add(rootGrid);

            Content = rootStack;
        }

        private static string GetTranslation(string key)
        {
            // Resolves the key through the translation extension directly, passing no service
            // provider.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        private static object GetStaticResource(string key)
        {
            // Reads the application-wide dictionary, so every key used by the layout must exist
            // there before the page is constructed.
            return Application.Current.Resources[key];
        }
        #endregion
	}
}
