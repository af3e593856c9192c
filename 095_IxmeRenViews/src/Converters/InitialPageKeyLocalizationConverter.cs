/*
 * Maps an initial-page key to its localized label, read from the current localization each time
 * the value is converted.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class InitialPageKeyLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null or non-key values give UnsetValue, so the target keeps its default.
        if (value is not InitialPageKey key)
            return AvaloniaProperty.UnsetValue;

        // Keys without their own arm show their enum name, e.g. a value not listed here falls back
        // to key.ToString().
        return key switch
        {
            InitialPageKey.Main => LocalizationProvider.CurrentLocalization.Main,
            InitialPageKey.AutoSyncs => LocalizationProvider.CurrentLocalization.AutoSyncs,
            _ => key.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
