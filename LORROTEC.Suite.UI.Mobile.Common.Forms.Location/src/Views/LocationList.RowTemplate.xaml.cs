/*
 * Builds, in code, the list row for a location list page. Each row is a five-column grid holding a
 * tinted fuel icon with a small error badge over it, the location name, the last readout text, a
 * status icon and a tinted arrow. The grid sits in a padded stack whose background follows the
 * row's color. Each element binds by property name to the row's item, and the tint colors are
 * looked up through FindStaticResource. The constructor resets TinyMessage before the XAML is
 * built and then makes the passed view model the binding context.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common.Views;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Common.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
	public partial class LocationList : BasePage, IBasePage, IMapPage
	{
		private LocationListVM mListVM;
		private DataTemplate mLoadDataTemplate;

		private IBasePage parentPage;

		public LocationList(LocationListVM pListVM, BasePage pParentPage)
		{
			TinyMessage.Reset();

			InitializeComponent();

			// The field and BindingContext hold the same view model instance.
			BindingContext = mListVM = pListVM;
			parentPage = pParentPage;
		}

		/// <summary>
		/// Each call returns a new DataTemplate whose factory runs for every cell created, so each
		/// row gets its own grid and images.
		/// </summary>
		private DataTemplate CreateLoadDataTemplate()
		{
			return new DataTemplate(() =>
			{
				// Solid-color tinting is turned on only on iOS and Android; on every other
				// platform the tints get EnableSolidColor false.
				bool enableSolidColor = Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android;

				var grid = new Grid();
				// Widths are 52 (icon), star (name), 100 (readout), 52 (status) and 20 (arrow), so
				// on a 360-wide row the name column gets 360 - 224 = 136.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(52) });
				grid.ColumnDefinitions.Add(new ColumnDefinition());
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(52) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });

				var fuelImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					DownsampleToViewSize = true,
					Aspect = Aspect.AspectFit,
					WidthRequest = 32,
					HeightRequest = 32
				};
				Grid.SetColumn(fuelImage, 0);
				fuelImage.SetBinding(CachedImage.SourceProperty, "FuelImage");
				fuelImage.Transformations.Add(new TintTransformation
				{
					HexColor = (string)FindStaticResource("CompanyColorAlpha"),
					EnableSolidColor = enableSolidColor
				});
				grid.Children.Add(fuelImage);

				// Shares column 0 with the fuel icon and is added after it, so it is drawn on top,
				// pinned to the bottom-right corner 7 units in from the edge.
				var errorImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.End,
					DownsampleToViewSize = true,
					Margin = new Thickness(0, 0, 7, 0),
					Aspect = Aspect.AspectFit,
					WidthRequest = 10,
					HeightRequest = 10,
					Source = "error.png"
				};
				Grid.SetColumn(errorImage, 0);
				// The binding is TwoWay, so the badge's visibility is written back to the item's
				// ShowError.
				errorImage.SetBinding(VisualElement.IsVisibleProperty, "ShowError", BindingMode.TwoWay);
				errorImage.Transformations.Add(new TintTransformation
				{
					HexColor = "#FF870909",
					EnableSolidColor = enableSolidColor
				});
				grid.Children.Add(errorImage);

				var nameStack = new StackLayout();
				Grid.SetColumn(nameStack, 1);
				var nameLabel = new Label
				{
					LineBreakMode = LineBreakMode.TailTruncation
				};
				nameLabel.SetBinding(Label.TextProperty, "Name");
				nameLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
				nameLabel.FontSize = 13;
				nameStack.Children.Add(nameLabel);
				grid.Children.Add(nameStack);

				var readoutStack = new StackLayout();
				Grid.SetColumn(readoutStack, 2);
				var readoutLabel = new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.Center
				};
				readoutLabel.SetBinding(Label.TextProperty, "LastReadout");
				readoutLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
				readoutLabel.FontSize = 11;
				readoutLabel.HorizontalTextAlignment = TextAlignment.Start;
				readoutLabel.HorizontalOptions = LayoutOptions.Start;
				readoutStack.Children.Add(readoutLabel);
				grid.Children.Add(readoutStack);

				var statusImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					DownsampleToViewSize = true,
					Aspect = Aspect.AspectFit,
					WidthRequest = 32,
					HeightRequest = 32
				};
				Grid.SetColumn(statusImage, 3);
				statusImage.SetBinding(CachedImage.SourceProperty, "StatusImage");
				grid.Children.Add(statusImage);

				var arrowImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					LoadingPlaceholder = "ic_keyboard_arrow_right.png",
					ErrorPlaceholder = "ic_keyboard_arrow_right.png",
					DownsampleToViewSize = true,
					Aspect = Aspect.AspectFit,
					WidthRequest = 16,
					HeightRequest = 16,
					Source = "ic_keyboard_arrow_right.png"
				};
				Grid.SetColumn(arrowImage, 4);
				arrowImage.Transformations.Add(new TintTransformation
				{
					HexColor = (string)FindStaticResource("WhiteAlpha"),
					EnableSolidColor = enableSolidColor
				});
				grid.Children.Add(arrowImage);

				var rowStack = new StackLayout
				{
					Padding = new Thickness(0, 10, 0, 10)
				};
				// The color is set on the outer stack, so the 10-unit top and bottom padding is
				// filled as well.
				rowStack.SetBinding(VisualElement.BackgroundColorProperty, "RowColor");
				rowStack.Children.Add(grid);

				return new ViewCell { View = rowStack };
			});
		}

		/// <summary>
		/// Looks in the page's Resources first and then in Application.Current's. It returns null
		/// when neither holds the key or when there is no current application.
		/// </summary>
		private object FindStaticResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
