/*
 * Abstract content control exposing three styled properties, two strings and one optional object,
 * which derived templates or XAML can set or bind.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;

public abstract class DjTransferBaseHelpTemplate : ContentControl
{
    /// <summary>
    /// Reads and writes go through the registered StyledProperty, so styles and bindings can supply
    /// the value.
    /// </summary>
    public string ServiceTitle
    {
        get => GetValue(ServiceTitleProperty);
        set => SetValue(ServiceTitleProperty, value);
    }

    public string LibraryFileExtension
    {
        get => GetValue(LibraryFileExtensionProperty);
        set => SetValue(LibraryFileExtensionProperty, value);
    }

    public object? AdditionalHelpContent
    {
        get => GetValue(AdditionalHelpContentProperty);
        set => SetValue(AdditionalHelpContentProperty, value);
    }

    /// <summary>
    /// OneWay by default: values flow from a binding's source into this control, not back.
    /// </summary>
    public static readonly StyledProperty<string> ServiceTitleProperty =
        AvaloniaProperty.Register<DjTransferBaseHelpTemplate, string>(nameof(ServiceTitle), defaultBindingMode: BindingMode.OneWay);

    public static readonly StyledProperty<string> LibraryFileExtensionProperty =
        AvaloniaProperty.Register<DjTransferBaseHelpTemplate, string>(nameof(LibraryFileExtension), defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Registered without a default value, so it reads null until content is supplied.
    /// </summary>
    public static readonly StyledProperty<object?> AdditionalHelpContentProperty =
        AvaloniaProperty.Register<DjTransferBaseHelpTemplate, object?>(nameof(AdditionalHelpContent), defaultBindingMode: BindingMode.OneWay);
}
