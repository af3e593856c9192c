using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class SyncTypeLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Values that are not SyncType pass through unchanged.
        if (value is not SyncType syncType)
            return value;

        // Albums and artists have no localized key yet and show their name.
        return syncType switch
        {
            SyncType.Playlists => LocalizationProvider.Localization.Strings.Playlists,
            SyncType.Tracks => LocalizationProvider.Localization.Strings.Tracks,
            _ => syncType.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
