/*
 * Holds every value the navigation bar's XAML binds to, each in a private field behind a property
 * whose setter goes through SetProperty. SetProperty stores a value and raises PropertyChanged
 * only when the value differs. The four image setters also announce the computed
 * AnyOutImageVisible or AnyInImageVisible flag. These flags have no field of their own and are
 * read fresh from the images on each get. No property checks ranges or nulls, and a null image
 * simply counts as absent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Binding context of NavigationBar. Every property raises PropertyChanged, so the bar's
    /// labels, images and grid follow the values the code behind writes.
    /// </summary>
    public class NavigationBarModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised once per actual change, with the property's name. The two computed flags are
        /// raised by name from the image setters, because nothing else would make the view read
        /// them again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private ImageSource _additionalImage;
        private string _additionalImageColor;
        private string _additionalTitle;
        private FontAttributes _additionalTitleFontAttributes;
        private double _additionalTitleFontSize;
        private bool _additionalTitleIsVisible;
        private Style _additionalTitleStyle;
        private string _arrowColor;
        private ImageSource _arrowImage;
        private bool _isInstallationProgressBarVisible;
        private ImageSource _leftImage;
        private string _leftImageColor;
        private ImageSource _rightImage;
        private string _rightImageColor;
        /// <summary>
        /// Color.Default leaves the grid on the platform's own background until a colour is
        /// written.
        /// </summary>
        private Color _mainGridBackgroundColor = Color.Default;
        // Spacing, layout options and thickness start at the values a new Grid has.
        private double _mainGridColumnSpacing = 6d;
        private double _mainGridRowSpacing = 6d;
        private LayoutOptions _mainGridHorizontalOptions = LayoutOptions.Fill;
        private LayoutOptions _mainGridVerticalOptions = LayoutOptions.Fill;
        /// <summary>
        /// Margin and padding, like the title margin, start as a Thickness of zero on every side.
        /// </summary>
        private Thickness _mainGridMargin;
        private Thickness _mainGridPadding;
        /// <summary>
        /// The pair starts on the two-column layout. The model does not keep the two flags
        /// exclusive, so code that switches layouts must set both, or both grids show or both hide.
        /// </summary>
        private bool _oneColumnGridVisible;
        private bool _twoColumnGridVisible = true;
        private string _title;
        private FontAttributes _titleFontAttributes;
        /// <summary>
        /// The title shows by default, while the additional title starts hidden through the bool
        /// default of false.
        /// </summary>
        private bool _titleIsVisible = true;
        private Thickness _titleLabelMargin;
        private Style _titleStyle;

        /// <summary>
        /// The extra AnyOutImageVisible notice follows only a real change. Assigning the same image
        /// again raises nothing, and swapping one image for another still re-announces the flag
        /// even though it stays true.
        /// </summary>
        public ImageSource AdditionalImage { get { return _additionalImage; } set { if (SetProperty(ref _additionalImage, value)) OnPropertyChanged(nameof(AnyOutImageVisible)); } }
        public string AdditionalImageColor { get { return _additionalImageColor; } set { SetProperty(ref _additionalImageColor, value); } }
        public string AdditionalTitle { get { return _additionalTitle; } set { SetProperty(ref _additionalTitle, value); } }
        public FontAttributes AdditionalTitleFontAttributes { get { return _additionalTitleFontAttributes; } set { SetProperty(ref _additionalTitleFontAttributes, value); } }
        public double AdditionalTitleFontSize { get { return _additionalTitleFontSize; } set { SetProperty(ref _additionalTitleFontSize, value); } }
        public bool AdditionalTitleIsVisible { get { return _additionalTitleIsVisible; } set { SetProperty(ref _additionalTitleIsVisible, value); } }
        public Style AdditionalTitleStyle { get { return _additionalTitleStyle; } set { SetProperty(ref _additionalTitleStyle, value); } }
        public string ArrowColor { get { return _arrowColor; } set { SetProperty(ref _arrowColor, value); } }
        /// <summary>
        /// Shares the outer flag with AdditionalImage. For example, with ArrowImage set and
        /// AdditionalImage null, clearing ArrowImage turns AnyOutImageVisible from true to false.
        /// </summary>
        public ImageSource ArrowImage { get { return _arrowImage; } set { if (SetProperty(ref _arrowImage, value)) OnPropertyChanged(nameof(AnyOutImageVisible)); } }
        public bool IsInstallationProgressBarVisible { get { return _isInstallationProgressBarVisible; } set { SetProperty(ref _isInstallationProgressBarVisible, value); } }
        /// <summary>
        /// LeftImage and RightImage feed AnyInImageVisible the same way the outer pair feeds
        /// AnyOutImageVisible.
        /// </summary>
        public ImageSource LeftImage { get { return _leftImage; } set { if (SetProperty(ref _leftImage, value)) OnPropertyChanged(nameof(AnyInImageVisible)); } }
        public string LeftImageColor { get { return _leftImageColor; } set { SetProperty(ref _leftImageColor, value); } }
        public ImageSource RightImage { get { return _rightImage; } set { if (SetProperty(ref _rightImage, value)) OnPropertyChanged(nameof(AnyInImageVisible)); } }
        public string RightImageColor { get { return _rightImageColor; } set { SetProperty(ref _rightImageColor, value); } }
        public Color MainGridBackgroundColor { get { return _mainGridBackgroundColor; } set { SetProperty(ref _mainGridBackgroundColor, value); } }
        public double MainGridColumnSpacing { get { return _mainGridColumnSpacing; } set { SetProperty(ref _mainGridColumnSpacing, value); } }
        public double MainGridRowSpacing { get { return _mainGridRowSpacing; } set { SetProperty(ref _mainGridRowSpacing, value); } }
        public LayoutOptions MainGridHorizontalOptions { get { return _mainGridHorizontalOptions; } set { SetProperty(ref _mainGridHorizontalOptions, value); } }
        public LayoutOptions MainGridVerticalOptions { get { return _mainGridVerticalOptions; } set { SetProperty(ref _mainGridVerticalOptions, value); } }
        public Thickness MainGridMargin { get { return _mainGridMargin; } set { SetProperty(ref _mainGridMargin, value); } }
        public Thickness MainGridPadding { get { return _mainGridPadding; } set { SetProperty(ref _mainGridPadding, value); } }
        public bool OneColumnGridVisible { get { return _oneColumnGridVisible; } set { SetProperty(ref _oneColumnGridVisible, value); } }
        public bool TwoColumnGridVisible { get { return _twoColumnGridVisible; } set { SetProperty(ref _twoColumnGridVisible, value); } }
        public string Title { get { return _title; } set { SetProperty(ref _title, value); } }
        public FontAttributes TitleFontAttributes { get { return _titleFontAttributes; } set { SetProperty(ref _titleFontAttributes, value); } }
        public bool TitleIsVisible { get { return _titleIsVisible; } set { SetProperty(ref _titleIsVisible, value); } }
        public Thickness TitleLabelMargin { get { return _titleLabelMargin; } set { SetProperty(ref _titleLabelMargin, value); } }
        public Style TitleStyle { get { return _titleStyle; } set { SetProperty(ref _titleStyle, value); } }

        /// <summary>
        /// The outer slots (back arrow and additional image) take their room on both sides as soon
        /// as either holds an image, so the title stays centred.
        /// </summary>
        public bool AnyOutImageVisible { get { return ArrowImage != null || AdditionalImage != null; } }

        /// <summary>
        /// The inner slots (left and right image) likewise appear together.
        /// </summary>
        public bool AnyInImageVisible { get { return LeftImage != null || RightImage != null; } }

        /// <summary>
        /// Compares with the type's default equality comparer, so strings, Thickness and Color
        /// compare by value and other classes use their Equals. For example, setting Title to
        /// "Home" twice writes and notifies only the first time. CallerMemberName supplies the
        /// calling property's name, so each setter passes no name.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Also called directly with an explicit name for the computed flags. With no subscriber
        /// attached, nothing is raised.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
