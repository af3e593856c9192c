/*
 * The same one-way boolean-to-Visibility mapping, but IsInverse starts as true, so by default true
 * collapses the element and false shows it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IxmeRen.Converters
{
    public class ReverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on a null or non-boolean source value.
            var val = (bool) value;
            if (IsInverse)
            {
                val = !val;
            }
            return val ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defaults to true, which flips the result: a bound true gives Collapsed. Setting it to
        /// false in XAML makes this converter behave like the non-reverse one.
        /// </summary>
        public bool IsInverse { get; set; } = true;
    }
}
