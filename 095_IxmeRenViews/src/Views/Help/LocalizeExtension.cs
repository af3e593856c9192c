using System;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Views.Help;

/// <summary>
/// {Localize Key}: the string of the localization's root key <see cref="Key"/>, bound so that it follows a change of
/// the language.
/// </summary>
public class LocalizeExtension : MarkupExtension
{
    public LocalizeExtension(string key)
    {
        Key = key;
    }

    public string Key { get; }

    public override object ProvideValue(IServiceProvider serviceProvider) =>
        new Binding($"[{Key}]") { Source = LocalizationProvider.Localization, Mode = BindingMode.OneWay };
}
