/*
 * Turns a value into a fraction of the maximum passed as the converter parameter, suitable for an
 * opacity binding; it only converts one way.
 */
using System;
using System.Globalization;
using Zalvazo.WPF_ControlLib.Converters;

namespace RAT6.Converters
{
    public class PercentageToOpacityConverter : SaitekValueConverter
    {
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brightness = Convert.ToDouble(value);
            var maxVal = Convert.ToDouble(parameter);

            // The result is not clamped: 128 with parameter 255 yields about 0.502, and a value
            // above the maximum yields more than 1.
            return (brightness / maxVal);
        }

        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
