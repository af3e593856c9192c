using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Shared.Settings.TransferPresets;

namespace IxmeRen.Views.Converters;

public class TransferPresetDescriptionLocalizationConverter : IValueConverter
{
    /// <summary>
    /// The localization holds no preset descriptions, so a preset shows the description it carries.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is TransferPreset preset ? preset.Description : AvaloniaProperty.UnsetValue;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
