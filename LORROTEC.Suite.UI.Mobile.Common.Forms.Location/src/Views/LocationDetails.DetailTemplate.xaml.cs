/*
 * Builds in code the row template for a details list, where each row is a cell with a two-column
 * grid: a description bound to "Descr" on the left and a right-aligned value bound to "Value".
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
	public partial class LocationDetails : BasePage, IBasePage
	{
		#region Methods 

		private static DataTemplate CreateDetailItemTemplate ()
		{
			// The lambda runs once per row, so every cell gets its own grid and labels.
			return new DataTemplate (() =>
			{
				var grid = new Grid
				{
					Padding = new Thickness (15, 0, 15, 15),
					Margin = new Thickness (0, 0, 0, 0),
					HeightRequest = 36
				};
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
				// The Auto column fits the description text and the star column takes the
				// remaining width.
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (5, GridUnitType.Star) });

				var descrLabel = CreateDetailLabel ("Descr", 0);
				grid.Children.Add (descrLabel);

				var valueLabel = CreateDetailLabel ("Value", 1);
				valueLabel.HorizontalTextAlignment = TextAlignment.End;
				grid.Children.Add (valueLabel);

				return new ViewCell { View = grid };
			});
		}

		private static Label CreateDetailLabel (string bindingPath, int column)
		{
			var label = new Label
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 12
			};
			label.SetBinding (Label.TextProperty, bindingPath);
			// The dynamic resource follows later changes to "ListItemTextStyle", but the locally
			// set FontSize still wins over the style.
			label.SetDynamicResource (VisualElement.StyleProperty, "ListItemTextStyle");
			Grid.SetColumn (label, column);
			return label;
		}

  		#endregion
	}
}
