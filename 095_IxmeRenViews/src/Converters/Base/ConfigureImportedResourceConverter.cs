using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Services.Settings.EventArgs;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;

namespace IxmeRen.Views.Converters.Base;

/// <summary>
/// Builds the command parameter of an imported resource's buttons from the data contexts of the
/// categories repeater (the service), the resources repeater (the category) and the button (the
/// resource), in that order.
/// </summary>
public class ConfigureImportedResourceConverter<T> : IMultiValueConverter where T : ImportedResourceBase
{
    public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture)
    {
        // Until every context is set (the repeaters fill them as they realize their items), the
        // command gets no parameter.
        if (values.Count < 3
            || values[0] is not IImportedResourcesService<T> service
            || values[1] is not ImportedResourcesCategory<T> category
            || values[2] is not T resource)
            return AvaloniaProperty.UnsetValue;

        return new ConfigureImportedResourceArgs<T>(service, category, resource);
    }
}
