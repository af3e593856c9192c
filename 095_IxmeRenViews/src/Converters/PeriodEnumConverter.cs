/*
 * Maps a synchronization period to fixed, unlocalized English text such as "Each Week"; values
 * that are not periods give UnsetValue.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class PeriodEnumConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => 
        value is SynchronizationPeriod period
            ? period switch
            {
                SynchronizationPeriod.Day => "Each Day",
                SynchronizationPeriod.Week => "Each Week",
                SynchronizationPeriod.Month => "Each Month"
            }
            : AvaloniaProperty.UnsetValue;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
