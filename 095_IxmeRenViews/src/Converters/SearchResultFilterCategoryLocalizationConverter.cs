/*
 * Maps a search-result quality category to its localized label, read from the current localization
 * each time a value is converted.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class SearchResultFilterCategoryLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null or non-category values give UnsetValue, so the binding leaves the target untouched.
        if (value is not SearchResultFilterCategory category)
            return AvaloniaProperty.UnsetValue;

        // The four known grades are localized, and any other member shows its enum name.
        return category switch
        {
            SearchResultFilterCategory.Excellent => LocalizationProvider.CurrentLocalization.Excellent,
            SearchResultFilterCategory.Good => LocalizationProvider.CurrentLocalization.Good,
            SearchResultFilterCategory.Normal => LocalizationProvider.CurrentLocalization.Normal,
            SearchResultFilterCategory.Bad => LocalizationProvider.CurrentLocalization.Bad,
            _ => category.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
