/*
 * Converts a bound sequence into a boolean that says whether it has any item; values that are not
 * sequences give UnsetValue, so the binding leaves the target as it is.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Avalonia;
using Avalonia.Data.Converters;

namespace IxmeRen.Views.Converters;

/// <summary>
///     Returns true if the enumerable contains any item.
/// </summary>
public class EnumerableVisibilityConverter : IValueConverter
{
    /// <summary>
    /// The IEnumerable&lt;object&gt; pattern relies on covariance, so sequences of value types such
    /// as List&lt;int&gt; fail the check and get UnsetValue, as does null.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is IEnumerable<object> dict
            ? dict.Any()
            : AvaloniaProperty.UnsetValue;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
