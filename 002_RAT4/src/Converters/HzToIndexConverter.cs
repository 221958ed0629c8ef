/*
 * Converts between a poll rate in hertz (125, 250, 500 or 1000) and its zero-based position 0 to
 * 3, in both directions, for a WPF binding. Any other number, or input that cannot be turned into
 * a ushort, yields DependencyProperty.UnsetValue, so the binding falls back instead of taking a
 * wrong value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RAT4.Converters
{
    public class HzToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Strings such as "500" are parsed; negative or too-large values throw and end up
                // in the catch below.
                switch (System.Convert.ToUInt16(value))
                {
                    case 125:
                        return 0;
                    case 250:
                        return 1;
                    case 500:
                        return 2;
                    case 1000:
                        return 3;
                    default:
                        return DependencyProperty.UnsetValue;
                }
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value converts to 0 and therefore maps back to 125.
                switch (System.Convert.ToUInt16(value))
                {
                    case 0:
                        return 125;
                    case 1:
                        return 250;
                    case 2:
                        return 500;
                    case 3:
                        return 1000;
                    default:
                        return DependencyProperty.UnsetValue;
                }
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }
    }
}
