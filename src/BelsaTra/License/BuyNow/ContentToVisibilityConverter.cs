/*
 * Binding converter that shows an element only when the bound value is a non-empty string.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Globalization;

namespace BelsaTra.License.BuyNow
{
    public class ContentToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                                System.Globalization.CultureInfo culture)
        {
            string str = value as string;
            // Null, empty and non-string values give Collapsed, so the element takes no layout
            // space. ConvertBack throws, which limits this converter to one-way bindings.
            if (!string.IsNullOrEmpty(str))
                return Visibility.Visible;
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ConvertBack not supported!");
        }

    }
}
