/*
 * Multi-value converter that picks a section view model's normal or small logo key, depending on a
 * group style key, and returns it as a string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.OnlineProviders;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.Views.Converters;

public class LogoKeyConverter : IMultiValueConverter
{
    public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
    {
        // Expects the view model at index 0 and the style key at index 1. Wrong types or order
        // give UnsetValue, and fewer than two values make the indexing throw.
        if (values[0] is not SectionViewModelBase vm || values[1] is not ServiceGroupStyleKey logoSize)
            return AvaloniaProperty.UnsetValue;
        
        return logoSize switch
        {
            ServiceGroupStyleKey.Normal => vm.LogoKey.ToString(),
            ServiceGroupStyleKey.Small => vm.SmallLogoKey.ToString(),
            _ => AvaloniaProperty.UnsetValue
        };
    }
}
