using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Avalonia.Data.Converters;

namespace IxmeRen.Views.Converters;

/// <summary>
/// How many columns the stats tiles take: rows of at most four tiles, filled evenly (five tiles give three and two,
/// six give three and three).
/// </summary>
public class StatsColumnsCountConverter : IValueConverter
{
    private const int MaxColumns = 4;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var count = value is IEnumerable tiles ? tiles.Cast<object>().Count() : 0;
        if (count == 0)
            return 1;

        var rows = (count + MaxColumns - 1) / MaxColumns;
        return (count + rows - 1) / rows;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
