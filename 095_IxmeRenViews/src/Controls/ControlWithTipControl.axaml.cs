/*
 * Exposes caption text and tip width, height and font size as styled properties on a content
 * control, so its XAML template and styles can bind to them. The constructor loads that XAML
 * through Avalonia's loader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls;

public class ControlWithTipControl : ContentControl
{
    /// <summary>
    /// These are styled properties, so values can come from styles and bindings; the wrapper
    /// properties below only get and set them.
    /// </summary>
    public static readonly StyledProperty<string> TextProperty =
        AvaloniaProperty.Register<ControlWithTipControl, string>(nameof(Text));
    
    public static readonly StyledProperty<double> TipWidthProperty =
        AvaloniaProperty.Register<ControlWithTipControl, double>(nameof(TipWidth));

    public static readonly StyledProperty<double> TipHeightProperty =
        AvaloniaProperty.Register<ControlWithTipControl, double>(nameof(TipHeight));
    
    public static readonly StyledProperty<double> TipFontSizeProperty =
        AvaloniaProperty.Register<ToolTipControl,double>(nameof(TipFontSize));

    public double TipWidth
    {
        get => GetValue(TipWidthProperty);
        set => SetValue(TipWidthProperty, value);
    }
    
    public double TipHeight
    {
        get => GetValue(TipHeightProperty);
        set => SetValue(TipHeightProperty, value);
    }

    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
    
    public double TipFontSize
    {
        get => GetValue(TipFontSizeProperty);
        set => SetValue(TipFontSizeProperty, value);
    }


    public ControlWithTipControl() => InitializeComponent();

    /// <summary>
    /// Passing false skips the load and leaves the control without its markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
