using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Converters;

public class SyncDateTimeConverter : IValueConverter
{
    /// <summary>
    /// Shows a sync's date in the language's date-time format, or in the format given as parameter when it is
    /// not empty; a date not set yet shows as empty text, anything else as its text.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not DateTime dateTime)
            return value?.ToString() ?? string.Empty;

        var format = parameter is string { Length: > 0 } parameterFormat
            ? parameterFormat
            : LocalizationProvider.CurrentLocalization.ReceiptDateTimeFormat;

        return dateTime.ToString(format, LocalizationProvider.CurrentLocalization.Culture);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
