/*
 * Converts a bound double to true when it is strictly greater than Cutoff; converting back throws.
 */
using System;
using System.Windows.Data;

namespace BelsaTra.License.BuyNow
{
    class CutoffConverter : IValueConverter
    {
        public double Cutoff { get; set; }

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value equal to Cutoff gives false; only a boxed double unboxes here.
            return (double)value > Cutoff;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
