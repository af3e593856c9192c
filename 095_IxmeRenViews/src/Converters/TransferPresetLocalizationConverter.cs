using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Shared.Settings.TransferPresets;

namespace IxmeRen.Views.Converters;

public class TransferPresetLocalizationConverter : IValueConverter
{
    /// <summary>
    /// The localization holds no preset names, so a preset shows the name it carries.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is TransferPreset preset ? preset.Name : AvaloniaProperty.UnsetValue;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
