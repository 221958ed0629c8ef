/*
 * Gives opacity 1.0 when the bound value and the converter parameter convert to the same ushort
 * and 0.0 when they differ, for showing one of several elements; unconvertible input yields
 * UnsetValue and ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RAT4.Converters
{
    public class UShortEqualityToOpacityConverter : IValueConverter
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
