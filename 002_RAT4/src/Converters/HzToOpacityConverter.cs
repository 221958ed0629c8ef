/*
 * Returns opacity 1.0 when the bound value equals the ushort given as the converter parameter and
 * 0.0 otherwise, so only the element whose parameter matches the selected value is shown; input
 * that does not convert yields UnsetValue and ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RAT4.Converters
{
    public class HzToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                ushort selectedIndex = System.Convert.ToUInt16(value);
                ushort thisIndex = System.Convert.ToUInt16(parameter);

                return selectedIndex == thisIndex ? 1.0 : 0.0;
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
