using System;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Image, tint and tap action of one navigation bar button. A null Source or HexColor keeps
    /// what the bar already shows.
    /// </summary>
    public class CachedImageOptions
    {
        public ImageSource Source { get; set; }
        public string HexColor { get; set; }
        public Action<View, object> OnClick { get; set; }
        public bool IsVisible { get; set; }
        public bool IsEnable { get; set; }
    }
}
