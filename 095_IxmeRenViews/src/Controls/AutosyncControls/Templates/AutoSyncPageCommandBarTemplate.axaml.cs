/*
 * A content control that loads its XAML markup when constructed and exposes a styled object
 * property for command bar content.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.AutosyncControls.Templates;

public class AutoSyncPageCommandBarTemplate : ContentControl
{
    public object CommandBarContent
    {
        get => GetValue(CommandBarContentProperty);
        set => SetValue(CommandBarContentProperty, value);
    }

    /// <summary>
    /// Registered as a styled property, so styles and bindings can set it.
    /// </summary>
    public static readonly StyledProperty<object> CommandBarContentProperty =
        AvaloniaProperty.Register<AutoSyncPageCommandBarTemplate, object>(nameof(CommandBarContent));
    
    public AutoSyncPageCommandBarTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
