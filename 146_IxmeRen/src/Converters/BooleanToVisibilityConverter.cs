/*
 * A one-way WPF binding converter that maps a boolean to Visibility: true shows the element, false
 * collapses it, and IsInverse swaps the two outcomes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IxmeRen.Converters
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public bool IsInverse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed straight to bool, so a null or non-boolean binding source
            // throws here instead of falling back to a default.
            var val = (bool) value;
            if (IsInverse)
            {
                val = !val;
            }
            // Collapsed, not Hidden, so a false value also frees the element's layout space.
            return val ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
