/*
 * Builds in code the visual tree for one carousel page of the location details view. A background
 * image lies under a scroll view, and the scroll view holds a white header (readout, meter index,
 * address, fuel and device status), a list of values, and a chart section with a no-data label and
 * three period buttons. Each data-bound control binds by property name to the binding context, so
 * the item object must supply properties such as LastReadout, Values, ChartContent and
 * ShowNoDataInfo. Colors and sizes come from FindResource, captions from Translate, and the rows
 * of the values list come from a nested ValueRowTemplateLoader.
 */
using CarouselView.FormsPlugin.Abstractions;
using FFImageLoading.Forms;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Helpers;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Syncfusion.SfChart.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class LocationDetails : BasePage, IBasePage
    {
        private sealed partial class CarouselTemplateLoader
        {
            /// <summary>
            /// Creates a complete new tree on every call and shares no controls between calls, so
            /// each carousel item gets its own independent layout.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootLayout = new StackLayout();
                // The negative bottom margin lets the grid extend 10 units below the bottom edge
                // of rootLayout.
                var contentGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 0, 0, -10)
                };
                // Row 0 has star height and takes all height left over after row 1, which sizes to
                // its content; backgroundLayout is placed in row 0.
                contentGrid.RowDefinitions.Add(new RowDefinition());
                contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var backgroundLayout = new RelativeLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
                Grid.SetRow(backgroundLayout, 0);

                var backgroundImage = new CachedImage
                {
                    Opacity = 1,
                    Aspect = Aspect.Fill
                };
                backgroundImage.SetBinding(CachedImage.SourceProperty, "BackgroundImage");
                // The background image is added before the scroll view, so it is drawn beneath it;
                // both are stretched to the full width and height of backgroundLayout.
                backgroundLayout.Children.Add(backgroundImage,
                    widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                    heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

                var scrollView = new ScrollView();
                var scrollContent = new StackLayout();

                // The cast throws if the resource is not a Color, and FindResource throws if the
                // key is found in neither dictionary.
                var companyColor = (Color)FindResource("CompanyColor");

                // Header with last readout and meter index
                var headerLayout = new StackLayout
                {
                    Padding = new Thickness(15),
                    BackgroundColor = Color.White
                };

                var readoutGrid = new Grid();
                // Column 0 sizes to the readout text and column 1 takes the remaining width, so
                // the meter index is pushed to the right edge.
                readoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                readoutGrid.ColumnDefinitions.Add(new ColumnDefinition());

                var lastReadoutLabel = new Label
                {
                    TextColor = companyColor,
                    Opacity = 0.7,
                    FontSize = 11,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetColumn(lastReadoutLabel, 0);
                lastReadoutLabel.SetBinding(Label.TextProperty, "LastReadout");
                readoutGrid.Children.Add(lastReadoutLabel);

                var meterIndexLabel = new Label
                {
                    TextColor = companyColor,
                    Opacity = 0.7,
                    FontSize = 11,
                    HorizontalOptions = LayoutOptions.End,
                    HorizontalTextAlignment = TextAlignment.End
                };
                Grid.SetColumn(meterIndexLabel, 1);
                meterIndexLabel.SetBinding(Label.TextProperty, "MeterIndex", BindingMode.TwoWay);
                readoutGrid.Children.Add(meterIndexLabel);

                headerLayout.Children.Add(readoutGrid);

                // Address, fuel status and device status
                var statusGrid = new Grid();
                statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // Row 0 is 1 unit high and holds only the separator, while row 1 is 64 units high
                // and holds the fuel and device blocks, for a grid 65 units tall.
                statusGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                statusGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

                var separator = new BoxView
                {
                    BackgroundColor = companyColor,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(separator, 0);
                Grid.SetColumn(separator, 0);
                // The separator spans all three columns, so the line runs across the full width
                // above the address, fuel and device cells.
                Grid.SetColumnSpan(separator, 3);
                statusGrid.Children.Add(separator);

                var addressLayout = new StackLayout();
                Grid.SetColumn(addressLayout, 0);
                Grid.SetRow(addressLayout, 0);
                // The address spans both rows of the star column, so it is centered over the full
                // 65 units and stays left of the two Auto columns.
                Grid.SetRowSpan(addressLayout, 2);

                var addressLabel = new Label
                {
                    TextColor = companyColor,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                addressLabel.SetBinding(Label.TextProperty, "LocationAddress");
                addressLayout.Children.Add(addressLabel);
                statusGrid.Children.Add(addressLayout);

                var fuelGrid = new Grid();
                Grid.SetRow(fuelGrid, 1);
                Grid.SetColumn(fuelGrid, 1);
                fuelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                fuelGrid.RowDefinitions.Add(new RowDefinition());

                var fuelCaption = new Label
                {
                    Text = Translate("FuelStatus"),
                    TextColor = companyColor,
                    FontSize = 7,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(fuelCaption, 0);
                fuelGrid.Children.Add(fuelCaption);

                var fuelLabel = new Label
                {
                    TextColor = companyColor,
                    FontSize = 28,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                fuelLabel.SetBinding(Label.TextProperty, "FuelStatus");
                Grid.SetRow(fuelLabel, 1);
                fuelGrid.Children.Add(fuelLabel);
                statusGrid.Children.Add(fuelGrid);

                var deviceGrid = new Grid();
                Grid.SetRow(deviceGrid, 1);
                Grid.SetColumn(deviceGrid, 2);
                deviceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                deviceGrid.RowDefinitions.Add(new RowDefinition());

                // CharacterWrap lets the caption break mid-word, so a long translated caption can
                // still fit in the Auto-sized column.
                var deviceCaption = new Label
                {
                    Text = Translate("DeviceStatus"),
                    TextColor = companyColor,
                    FontSize = 7,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.CharacterWrap
                };
                Grid.SetRow(deviceCaption, 0);
                deviceGrid.Children.Add(deviceCaption);

                // DownsampleToViewSize makes the image decode at about the requested 32 by 32 size
                // instead of at the source file's full resolution.
                var deviceImage = new CachedImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    DownsampleToViewSize = true,
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 32,
                    HeightRequest = 32
                };
                Grid.SetRow(deviceImage, 1);
                deviceImage.SetBinding(CachedImage.SourceProperty, "DeviceStatusImage");
                deviceGrid.Children.Add(deviceImage);
                statusGrid.Children.Add(deviceGrid);

                headerLayout.Children.Add(statusGrid);
                scrollContent.Children.Add(headerLayout);

                // Values list
                var valuesList = new ListView(ListViewCachingStrategy.RecycleElement)
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HasUnevenRows = false,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(10, 0, 10, 0),
                    SeparatorColor = Color.White
                };
                valuesList.SetBinding(ListView.ItemsSourceProperty, "Values");
                // The list's height is taken from the item's ListViewHeight and not from its rows,
                // so the item decides how much room the list takes in the scrolling stack.
                valuesList.SetBinding(VisualElement.HeightRequestProperty, "ListViewHeight");

                var valueTemplate = new DataTemplate();
                // The row loader receives the elements built here from innermost to outermost
                // (template, list, scroll content, scroll view, background, grid, root layout),
                // followed by this loader's own parentValues. If this loader holds N values, the
                // row loader holds 7 + N. It also shares the same root.
                var valueTemplateLoader = new ValueRowTemplateLoader
                {
                    parentValues = new object[] { valueTemplate, valuesList, scrollContent, scrollView, backgroundLayout, contentGrid, rootLayout }
                        .Concat(parentValues).ToArray(),
                    root = root
                };
                ((IDataTemplate)valueTemplate).LoadTemplate = valueTemplateLoader.LoadDataTemplate;
                // LoadTemplate is set before the template is assigned, so the list can build rows
                // from the template as soon as items arrive.
                valuesList.ItemTemplate = valueTemplate;
                scrollContent.Children.Add(valuesList);

                // Chart
                var plotLayout = new StackLayout
                {
                    Padding = new Thickness(15),
                    BackgroundColor = Color.White
                };

                // The title gets no text or binding here; it is registered as "lPlotTitle" in the
                // name scope below so that it can be looked up by name.
                var plotTitle = new Label
                {
                    TextColor = (Color)FindResource("Primary"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 11
                };
                plotLayout.Children.Add(plotTitle);

                var chartRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The chart presenter and the no-data label are both placed at the layout's origin
                // and overlap. The label is added later, so it is drawn on top whenever
                // ShowNoDataInfo makes it visible.
                var chartLayout = new RelativeLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 350
                };

                var chartPresenter = new ContentPresenter
                {
                    HeightRequest = 350,
                    HorizontalOptions = LayoutOptions.Fill,
                    Margin = new Thickness(15)
                };
                // The chart view itself comes from the item's ChartContent; this template only
                // reserves a 350-unit-high slot for it.
                chartPresenter.SetBinding(ContentPresenter.ContentProperty, "ChartContent", BindingMode.TwoWay);
                chartLayout.Children.Add(chartPresenter,
                    widthConstraint: Constraint.RelativeToParent(parent => parent.Width));

                var noDataLabel = new Label
                {
                    Text = Translate("NoDataToDisplay"),
                    TextColor = (Color)FindResource("Primary"),
                    HeightRequest = 350,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                };
                noDataLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowNoDataInfo", BindingMode.TwoWay);
                chartLayout.Children.Add(noDataLabel,
                    widthConstraint: Constraint.RelativeToParent(parent => parent.Width));

                chartRow.Children.Add(chartLayout);
                plotLayout.Children.Add(chartRow);

                // Three equal star columns hold one button each, with the week, month and
                // three-months buttons in columns 0, 1 and 2.
                var periodButtons = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 48),
                    HeightRequest = 80
                };
                periodButtons.ColumnDefinitions.Add(new ColumnDefinition());
                periodButtons.ColumnDefinitions.Add(new ColumnDefinition());
                periodButtons.ColumnDefinitions.Add(new ColumnDefinition());
                // Each button gets the matching click handler from root, so all carousel pages
                // send their period clicks to the same handlers.
                periodButtons.Children.Add(CreatePeriodButton(0, "plotWeek.png", root.bOneWeek_Click));
                periodButtons.Children.Add(CreatePeriodButton(1, "plotMonth.png", root.bOneMonth_Click));
                periodButtons.Children.Add(CreatePeriodButton(2, "plotThreeMonths.png", root.bThreeMonths_Click));
                plotLayout.Children.Add(periodButtons);

                scrollContent.Children.Add(plotLayout);

                scrollView.Content = scrollContent;
                // The scroll view is added after the background image, so it is drawn on top of it
                // while filling the same area.
                backgroundLayout.Children.Add(scrollView,
                    widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                    heightConstraint: Constraint.RelativeToParent(parent => parent.Height));
                contentGrid.Children.Add(backgroundLayout);
                rootLayout.Children.Add(contentGrid);

                // A new scope is created on every call, so each tree registers "lPlotTitle"
                // exactly once. Registering the same name twice in one scope would throw.
                var nameScope = new NameScope();
                NameScope.SetNameScope(rootLayout, nameScope);
                ((INameScope)nameScope).RegisterName("lPlotTitle", plotTitle);

                return rootLayout;
            }

            /// <summary>
            /// Places a transparent image button in the given grid column and subscribes the
            /// handler. The file name string is converted to an image source, and the negative top
            /// margin raises the button by 10 units.
            /// </summary>
            private Button CreatePeriodButton(int column, string image, EventHandler clicked)
            {
                var button = new Button
                {
                    Margin = new Thickness(10, -10, 10, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = (OnPlatform<double>)FindResource("ButtonCallendarSize"),
                    Image = image,
                    BorderColor = Color.Transparent,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetColumn(button, column);
                // The button keeps a reference to the handler and therefore to its target for as
                // long as the button lives.
                button.Clicked += clicked;
                return button;
            }

            /// <summary>
            /// Looks up a resource in root's own dictionary first and falls back to the application
            /// dictionary. If root or its Resources is null, the lookup goes straight to the
            /// application, whose indexer throws when the key is absent there too.
            /// </summary>
            private object FindResource(string key)
            {
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out object value))
                    return value;
                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Resolves a localized string through TranslateExtension with no service provider and
            /// casts the result to string. It uses no instance state, which is why it can be
            /// static.
            /// </summary>
            private static string Translate(string key)
            {
                return (string)new TranslateExtension { Text = key }.ProvideValue(null);
            }
        }
    }
}
