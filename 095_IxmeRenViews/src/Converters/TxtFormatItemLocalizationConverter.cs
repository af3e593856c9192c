using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Converters;

public class TxtFormatItemLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-text values give UnsetValue; items without a translation show as they are.
        if (value is not string item)
            return AvaloniaProperty.UnsetValue;

        return item switch
        {
            "Title" => LocalizationProvider.CurrentLocalization.Title,
            "Artist" => LocalizationProvider.CurrentLocalization.Artist,
            "Album" => LocalizationProvider.CurrentLocalization.Album,
            _ => item
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
