/*
 * Converts a WPF Color into a new SolidColorBrush for binding and, in the back direction, reads
 * the Color out of a SolidColorBrush, so the bound value then has to be a SolidColorBrush.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using Zalvazo.WPF_ControlLib.Converters;

namespace RAT6.Converters
{
    public class ColorToSolidBrushConverter : SaitekValueConverter
    {
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new SolidColorBrush((Color)value);
        }

        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((SolidColorBrush)value).Color;
        }
    }
}
