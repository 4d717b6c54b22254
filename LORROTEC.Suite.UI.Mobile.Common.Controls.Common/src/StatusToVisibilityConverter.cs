using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Turns a visibility flag into a row height: true sizes the row to its content, false
    /// collapses it to zero.
    /// </summary>
    public class StatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool visible && visible ? GridLength.Auto : new GridLength(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is GridLength length && (length.IsAuto || length.IsStar || length.Value > 0);
        }
    }
}
