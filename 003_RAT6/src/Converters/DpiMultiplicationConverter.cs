using System;
using System.Globalization;
using System.Windows.Data;

namespace RAT6.Converters
{
    public class DpiMultiplicationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var dpi = System.Convert.ToInt32(values[0]);
            var multiplier = System.Convert.ToInt32(values[1]);

            return (dpi * multiplier).ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
