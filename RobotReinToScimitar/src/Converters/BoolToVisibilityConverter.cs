/*
 * Translates a bool into one of two configurable Visibility values for WPF bindings, and maps
 * either of those values back to its bool; input that matches neither case yields null instead of
 * throwing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;


namespace RobotReinToScimitar.Converters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public sealed class BoolToVisibilityConverter : IValueConverter
    {
        public Visibility TrueValue { get; set; }

        public Visibility FalseValue { get; set; }

        public BoolToVisibilityConverter()
        {
            // set defaults
            TrueValue = Visibility.Visible;
            // Hidden keeps the element's layout space, unlike Collapsed.
            FalseValue = Visibility.Hidden;
        }

        // convert from bool
        public object Convert(object value,
            Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or any non-bool value gives null.
            if (!(value is bool))
                return null;

            return ((bool)value) ? TrueValue : FalseValue;
        }

        // convert back to bool
        public object ConvertBack(object value,
            Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // TrueValue is checked first, so if both properties are set equal, ConvertBack returns
            // true.
            if (object.Equals(value, TrueValue))
                return true;
            if (object.Equals(value, FalseValue))
                return false;
            return null;
        }
    }



}
