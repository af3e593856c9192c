using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class SynchronizationPeriodLocalizationConverter : IValueConverter
{
    /// <summary>
    /// Shows a period after the "Repeat every" header; the periods have no localized keys yet, so each shows its
    /// name. Values that are not SynchronizationPeriod pass through unchanged.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is SynchronizationPeriod period ? period.ToString() : value;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
