/*
 * Shows a smart-playlist filter builder under a localized name, chosen from its FilterName.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;

namespace IxmeRen.Views.Converters;

public class FilterBuilderLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Values that are not filter builders pass through unchanged.
        if (value is not FilterBuilderBase builderBase)
            return value;

        // Only these four exact names are localized, e.g. "Genre" becomes the current
        // localization's Genre text; any other name, including one that differs only in case, is
        // shown as it stands.
        return builderBase.FilterName switch
        {
            "Artist" => LocalizationProvider.CurrentLocalization.Artist,
            "Playlist" => LocalizationProvider.CurrentLocalization.Playlist,
            "Track" => LocalizationProvider.CurrentLocalization.Track,
            "Genre" => LocalizationProvider.CurrentLocalization.Genre,
            _ => builderBase.FilterName
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
