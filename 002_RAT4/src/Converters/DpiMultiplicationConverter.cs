using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RAT4.Converters
{
    /// <summary>
    /// Gives a DPI value times the multiplier as text. For example, 800 and 2 give "1600".
    /// </summary>
    public class DpiMultiplicationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Until the mode settings are set, the DPI value is unset and shows nothing.
                return (System.Convert.ToInt32(values[0]) * System.Convert.ToInt32(values[1])).ToString();
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
