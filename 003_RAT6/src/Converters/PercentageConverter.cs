/*
 * Formats a value as a whole-number percentage of the maximum passed as the converter parameter,
 * for display only; converting back is not supported.
 */
using System;
using System.Globalization;
using Zalvazo.WPF_ControlLib.Converters;

namespace RAT6.Converters
{
    public class PercentageConverter : SaitekValueConverter
    {
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brightness = Convert.ToDouble(value);
            var maxVal = Convert.ToDouble(parameter);
            
            // Truncates rather than rounds: value 128 with parameter 255 gives 50.19, shown as
            // "50%".
            return ((int)((brightness / maxVal) * 100)).ToString() + "%";
        }

        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
