/*
 * Turns a zero-based integer index into one-based display text.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace IxmeRen.Views.Converters;

public class IndexConverter : IValueConverter
{
    /// <summary>
    /// For example, 0 becomes "1". The unboxing cast throws for null or for any value that is not a
    /// boxed int.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => 
        (((int)value) + 1).ToString();

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
