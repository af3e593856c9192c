/*
 * Localizes the sort-by options for display, with the texts read from the current localization on
 * each conversion.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class SortByLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Values that are not SortByEnum pass through unchanged, unlike converters here that
        // return UnsetValue.
        if (value is not SortByEnum sortBy)
            return value;

        // Unlisted members show their enum name, e.g. a new sort key appears as its raw
        // identifier.
        return sortBy switch
        {
            SortByEnum.Position => LocalizationProvider.CurrentLocalization.Position,
            SortByEnum.Title => LocalizationProvider.CurrentLocalization.Title,
            SortByEnum.Album => LocalizationProvider.CurrentLocalization.Album,
            SortByEnum.Artist => LocalizationProvider.CurrentLocalization.Artist,
            _ => sortBy.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
