/*
 * Builds a Thickness whose bottom edge is the bound height times the numeric converter parameter,
 * with the other three sides left at zero; unconvertible input yields UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RAT4.Converters
{
    public class LiftHeightMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var itemHeight = System.Convert.ToDouble(value);
                var offset = System.Convert.ToDouble(parameter);

                // For example, a height of 40 with parameter 0.25 gives a bottom margin of 10.
                return new Thickness(0.0, 0.0, 0.0, itemHeight * offset);
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
