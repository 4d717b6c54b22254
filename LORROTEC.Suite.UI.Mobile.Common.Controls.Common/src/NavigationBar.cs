/*
 * Provides a navigation bar control whose title, arrow, side images and extra image are mostly
 * held in mainViewModel, so most public properties just forward to it. Each visual element comes
 * in two copies, suffixed 1 and 2. Setters and helpers update both copies together, and
 * NavigationBarStyle decides which grid layout is visible. Tap handling works in two steps: a
 * Set*Tapped helper stores a callback in a private delegate field, and the matching *Tapped
 * handler invokes that stored callback. SetNavigationBarOption applies a whole
 * NavigationBarOptions object in a fixed order, and some of its later steps override earlier ones.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationBar : Grid
    {
        private CachedImageOptions _button01Options;
        private Grid _mainGridOptions;
        private CachedImageOptions _navigationArrorOptions;
        private NavigationBarStyle _navigationBarStyle;
        /// <summary>
        /// When true, later writes to Title go to AdditionalTitle, while the Title getter still
        /// reads mainViewModel.Title. It is set only by SetNavigationBarOption.
        /// </summary>
        private bool UseTitleAsAdditionalTitle = false;
        
        /// <summary>
        /// Callbacks stored by the Set*Tapped helpers and invoked by the matching *Tapped handlers;
        /// a null callback makes the tap do nothing.
        /// </summary>
        private Action<View, object> OnAdditionalImageTapped;
        private Action<View, object> OnRightImageTapped;
        private Action<View, object> OnNavigationArrowTapped;
        private Action<View, object> OnLeftImageTapped;

        #region Properties / Options

        public ImageSource AdditionalImage { get { return mainViewModel.AdditionalImage; } set { mainViewModel.AdditionalImage = value; } }
        public string AdditionalImageColor { get { return mainViewModel.AdditionalImageColor; } set { mainViewModel.AdditionalImageColor = value; } }
        public string AdditionalTitle { get { return mainViewModel.AdditionalTitle; } set { mainViewModel.AdditionalTitle = value; } }
        public string ArrowColor { get { return mainViewModel.ArrowColor; } set { mainViewModel.ArrowColor = value; } }
        public ImageSource ArrowImage { get { return mainViewModel.ArrowImage; } set { mainViewModel.ArrowImage = value; } }
        /// <summary>
        /// Defaults to Center, which the constructor reapplies through the setter.
        /// </summary>
        private Alignment _titleAlignment = Alignment.Center;

        /// <summary>
        /// Applies the non-null parts of the options to the additional image. IsEnable and
        /// IsVisible are always copied to both image copies, so their defaults take effect even
        /// when only Source is set.
        /// </summary>
        public CachedImageOptions Button01Options
        {
            get { return _button01Options; }
            set
            {
                // A null value returns before storing, so the previously stored options remain.
                if (value == null) return;
                if (value?.Source != null) AdditionalImage = value.Source;
                if (value?.HexColor != null) AdditionalImageColor = value.HexColor;
                if (value?.OnClick != null) SetAdditionalImageTapped(value.OnClick);
                if (value != null) AdditionalImage1_1.IsEnabled = AdditionalImage2_1.IsEnabled = value.IsEnable;
                if (value != null) AdditionalImage1_1.IsVisible = AdditionalImage2_1.IsVisible = value.IsVisible;
                _button01Options = value;
            }
        }

        /// <summary>
        /// Only the layout values of the given Grid are copied into mainViewModel. A null value
        /// skips the copying but is still stored, so the getter then returns null.
        /// </summary>
        public Grid MainGridOptions
        {
            get { return _mainGridOptions; }
            set
            {
                if (value != null)
                {
                    _ = value.Padding;
                    mainViewModel.MainGridPadding = value.Padding;
                    _ = value.Margin;
                    mainViewModel.MainGridMargin = value.Margin;
                    _ = value.BackgroundColor;
                    mainViewModel.MainGridBackgroundColor = value.BackgroundColor;
                    mainViewModel.MainGridVerticalOptions = value.VerticalOptions;
                    mainViewModel.MainGridHorizontalOptions = value.HorizontalOptions;
                    mainViewModel.MainGridColumnSpacing = value.ColumnSpacing;
                    mainViewModel.MainGridRowSpacing = value.RowSpacing;
                }
                _mainGridOptions = value;
            }
        }
        /// <summary>
        /// Replaces the arrow tap callback even when OnClick is null, which clears any earlier
        /// callback. Color and image change only when the options supply them, and an empty
        /// HexColor is ignored.
        /// </summary>
        public CachedImageOptions NavigationArrorOptions
        {
            get { return _navigationArrorOptions; }
            set
            {
                if (value == null) return;
                SetNavigationArrowTapped(value?.OnClick);
                if (!string.IsNullOrEmpty(value.HexColor)) ArrowColor = value.HexColor;
                if (value.Source != null) ArrowImage = value.Source;
                _navigationArrorOptions = value;
            }
        }

        /// <summary>
        /// Exactly one grid flag becomes true for OneColumnGrid or TwoColumnGrid; any other value
        /// hides both layouts.
        /// </summary>
        public NavigationBarStyle NavigationBarStyle
        {
            get { return _navigationBarStyle; }
            set
            {
                _navigationBarStyle = value;
                mainViewModel.OneColumnGridVisible = value == NavigationBarStyle.OneColumnGrid ? true : false;
                mainViewModel.TwoColumnGridVisible = value == NavigationBarStyle.TwoColumnGrid ? true : false;
            }
        }
        /// <summary>
        /// OnPropertyChanged is raised in both branches, even when only AdditionalTitle changed.
        /// </summary>
        public string Title
        {
            get { return mainViewModel.Title; }
            set
            {
                if (!UseTitleAsAdditionalTitle)
                    mainViewModel.Title = value;
                else
                    mainViewModel.AdditionalTitle = value;

                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// FullWidthCenter selects the one-column layout and every other value selects the
        /// two-column layout. After that, the label layout and text alignment are applied to both
        /// title labels.
        /// </summary>
        public Alignment TitleAlignment
        {
            get { return _titleAlignment; }
            set
            {
                if (value == Alignment.FullWidthCenter) NavigationBarStyle = NavigationBarStyle.OneColumnGrid;
                else NavigationBarStyle = NavigationBarStyle.TwoColumnGrid;
                switch (value)
                {
                    case Alignment.Left:
                        {
                            PageTitle1.HorizontalOptions = PageTitle2.HorizontalOptions = LayoutOptions.StartAndExpand;
                            PageTitle1.VerticalOptions = PageTitle2.VerticalOptions = LayoutOptions.CenterAndExpand;

                            PageTitle1.HorizontalTextAlignment = PageTitle2.HorizontalTextAlignment = TextAlignment.Start;
                            PageTitle1.VerticalTextAlignment = PageTitle2.VerticalTextAlignment = TextAlignment.Center;
                        }
                        break;
                    case Alignment.Right:
                        {
                            PageTitle1.HorizontalOptions = PageTitle2.HorizontalOptions = LayoutOptions.EndAndExpand;
                            PageTitle1.VerticalOptions = PageTitle2.VerticalOptions = LayoutOptions.CenterAndExpand;

                            PageTitle1.HorizontalTextAlignment = PageTitle2.HorizontalTextAlignment = TextAlignment.End;
                            PageTitle1.VerticalTextAlignment = PageTitle2.VerticalTextAlignment = TextAlignment.Center;
                        }
                        break;
                    case Alignment.Center:
                    // FullWidthCenter uses the same centering as Center; the two differ only in
                    // the grid style chosen above.
                    case Alignment.FullWidthCenter:
                        {
                            PageTitle1.HorizontalOptions = PageTitle2.HorizontalOptions = LayoutOptions.CenterAndExpand;
                            PageTitle1.VerticalOptions = PageTitle2.VerticalOptions = LayoutOptions.CenterAndExpand;

                            PageTitle1.HorizontalTextAlignment = PageTitle2.HorizontalTextAlignment = TextAlignment.Center;
                            PageTitle1.VerticalTextAlignment = PageTitle2.VerticalTextAlignment = TextAlignment.Center;
                        }
                        break;
                }
                _titleAlignment = value;
            }
        }

        public Thickness TitleLabelMargin { get { return mainViewModel.TitleLabelMargin; } set { mainViewModel.TitleLabelMargin = value; } }
        public Style TitleStyle { get { return mainViewModel.TitleStyle; } set { mainViewModel.TitleStyle = value; } }

        #endregion


        #region Constructor and Methods
        public NavigationBar()
        {
            InitializeComponent();
            // Reassigning the default Center runs the setter, so a new bar starts in TwoColumnGrid
            // style with centered titles.
            TitleAlignment = TitleAlignment;
        }

        public void Rebuild()
        {
        }

        /// <summary>
        /// Shows or hides both arrow copies. In the two-column style it also resets the first title
        /// label's margin to zero, whatever value was set before.
        /// </summary>
        public void EnableNavigationArrow(bool enable)
        {
            NavigationArrow1.IsVisible = enable;
            NavigationArrow2.IsVisible = enable;
            if (NavigationBarStyle == NavigationBarStyle.TwoColumnGrid) PageTitle1.Margin = new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Applies options in order. Plain assignments overwrite earlier values, including with
        /// null, while the guarded steps keep the current value when the option is null. A null
        /// options object changes nothing.
        /// </summary>
        public void SetNavigationBarOption(NavigationBarOptions options)
        {
            if (options == null) return;


            mainViewModel.AdditionalImage = options.AdditionalImage;
            mainViewModel.AdditionalImageColor = options.AdditionalImageColor;
            mainViewModel.RightImage = options.RightImage;
            mainViewModel.RightImageColor = options.RightImageColor;
            mainViewModel.LeftImage = options.LeftImage;
            mainViewModel.LeftImageColor = options.LeftImageColor;
            // AdditionalTitle can be overwritten again below when UseTitleAsAdditionalTitle is
            // set.
            mainViewModel.AdditionalTitle = options.AdditionalTitle;
            mainViewModel.AdditionalTitleFontAttributes = options.AdditionalTitleFontAttributes;
            mainViewModel.AdditionalTitleFontSize = options.AdditionalTitleFontSize;
            mainViewModel.AdditionalTitleIsVisible = options.AdditionalTitleIsVisible;
            if (options.AdditionalTitleStyle != null) mainViewModel.AdditionalTitleStyle = options.AdditionalTitleStyle;
            // This must run before the next line replaces Title, so the previous title is moved
            // into AdditionalTitle. For example, if the old title is "A" and options.Title is "B",
            // the result is AdditionalTitle "A" and Title "B".
            if (options.UseTitleAsAdditionalTitle) mainViewModel.AdditionalTitle = mainViewModel.Title;
            mainViewModel.Title = options.Title;
            // The flag is stored after the direct write above, so it affects only later Title
            // setter calls.
            UseTitleAsAdditionalTitle = options.UseTitleAsAdditionalTitle;
            // TitleAlignment is nullable here; null leaves the current alignment and grid style
            // unchanged.
            if (options.TitleAlignment != null) TitleAlignment = (Alignment)options.TitleAlignment;
            mainViewModel.TitleFontAttributes = options.TitleFontAttributes;
            mainViewModel.TitleIsVisible = options.TitleIsVisible;
            mainViewModel.TitleLabelMargin = options.TitleLabelMargin;
            if (options.TitleStyle != null) mainViewModel.TitleStyle = options.TitleStyle;
            // These go through the property setters. MainGridOptions stores null, while null arrow
            // or button options are ignored.
            MainGridOptions = options.MainGridOptions;
            NavigationArrorOptions = options.NavigationArrorOptions;
            Button01Options = options.Button01Options;
            // These run after NavigationArrorOptions, so a non-empty ArrowColor or a non-null
            // ArrowImage here takes precedence over the arrow options.
            if (!string.IsNullOrEmpty(options.ArrowColor)) mainViewModel.ArrowColor = options.ArrowColor;
            if (options.ArrowImage != null) mainViewModel.ArrowImage = options.ArrowImage;
            mainViewModel.IsInstallationProgressBarVisible = options.IsInstallationProgressBarVisible;
        }

        /// <summary>
        /// The first image fills the additional slot. Once AdditionalImage is non-null, each later
        /// call replaces the right slot. For example, three calls give additional = first, right =
        /// third. A null imageSource is ignored.
        /// </summary>
        public void AddImageToRight(ImageSource imageSource, string hexColor, Action<View, object> click)
        {
            if (imageSource == null) return;
            if (mainViewModel.AdditionalImage == null)
            {
                mainViewModel.AdditionalImage = imageSource;
                mainViewModel.AdditionalImageColor = hexColor;
                AdditionalImage1_1.IsVisible = true;
                AdditionalImage2_1.IsVisible = true;
                SetAdditionalImageTapped(click);
            }
            else
            {
                mainViewModel.RightImage = imageSource;
                mainViewModel.RightImageColor = hexColor;
                RightImage01.IsVisible = true;
                RightImage02.IsVisible = true;
                SetRightImageTapped(click);
            }
        }

        /// <summary>
        /// Unlike AddImageToRight, this does not change the visibility of the left images.
        /// </summary>
        public void AddImageToLeft(ImageSource imageSource, string hexColor, Action<View, object> click)
        {
            if (imageSource == null) return;
            mainViewModel.LeftImage = imageSource;
            mainViewModel.LeftImageColor = hexColor;
            SetLeftImageTapped(click);
        }
        #endregion



        /// <summary>
        /// The handlers below cast sender to TintedCachedImage, so any other sender type reaches
        /// the callback as null.
        /// </summary>
        private void AdditionalImageTapped(object sender, EventArgs e)
        {
            OnAdditionalImageTapped?.Invoke(sender as TintedCachedImage, e);
        }

        private void RightImageTapped(object sender, EventArgs e)
        {
            OnRightImageTapped?.Invoke(sender as TintedCachedImage, e);
        }

        private void NavigationArrowTapped(object sender, EventArgs e)
        {
            OnNavigationArrowTapped?.Invoke(sender as TintedCachedImage, e);
        }

        private void LeftImageTapped(object sender, EventArgs e)
        {
            OnLeftImageTapped?.Invoke(sender as TintedCachedImage, e);
        }

        /// <summary>
        /// The four Set*Tapped helpers clear both copies' gesture recognizers, make both copies
        /// input transparent, and then store the callback.
        /// </summary>
        private void SetAdditionalImageTapped(Action<View, object> click)
        {
            AdditionalImage1_1.GestureRecognizers.Clear();
            AdditionalImage2_1.GestureRecognizers.Clear();
            AdditionalImage1_1.InputTransparent = true;
            AdditionalImage2_1.InputTransparent = true;
            this.OnAdditionalImageTapped = click;
        }

        private void SetRightImageTapped(Action<View, object> click)
        {
            RightImage01.GestureRecognizers.Clear();
            RightImage02.GestureRecognizers.Clear();
            RightImage01.InputTransparent = true;
            RightImage02.InputTransparent = true;
            this.OnRightImageTapped = click;
        }

        private void SetNavigationArrowTapped(Action<View, object> click)
        {
            NavigationArrow1.GestureRecognizers.Clear();
            NavigationArrow2.GestureRecognizers.Clear();
            NavigationArrow1.InputTransparent = true;
            NavigationArrow2.InputTransparent = true;
            this.OnNavigationArrowTapped = click;
        }

        private void SetLeftImageTapped(Action<View, object> click)
        {
            LeftImage01.GestureRecognizers.Clear();
            LeftImage02.GestureRecognizers.Clear();
            LeftImage01.InputTransparent = true;
            LeftImage02.InputTransparent = true;
            this.OnLeftImageTapped = click;
        }

    }
}
