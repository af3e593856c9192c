/*
 * Sign-in input control that exposes placeholder, left icon and text as styled properties for
 * markup and bindings, loads its markup, looks up two named children, and requests focus when the
 * inner text box is attached.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace IxmeRen.Views.Controls;

public class SingInPageInputControl : UserControl
{
    /// <summary>
    /// Set by InitializeComponent from the loaded markup's name scope; null before that, or if the
    /// name isn't found.
    /// </summary>
    internal UserControl? CurrentInput;
    internal TextBox? Input;

    public static readonly StyledProperty<string?> PlaceholderProperty =
        AvaloniaProperty.Register<SingInPageInputControl, string?>(nameof(Placeholder));

    public static readonly StyledProperty<IImage?> LeftIconProperty =
        AvaloniaProperty.Register<SingInPageInputControl, IImage?>(nameof(LeftIcon));

    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<SingInPageInputControl, string?>(nameof(Text));

    public SingInPageInputControl()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which sets Input. Focus() targets this control, and it
        // runs on every attach.
        Input!.AttachedToVisualTree += (_, _) => Focus();
    }

    public string? Placeholder
    {
        get => GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public IImage? LeftIcon
    {
        get => GetValue(LeftIconProperty);
        set => SetValue(LeftIconProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
    
    /// <summary>
    /// With loadXaml false nothing is loaded, so both lookups depend on an existing name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        CurrentInput = this.FindNameScope()?.Find<UserControl>("CurrentInput");
        Input = this.FindNameScope()?.Find<TextBox>("Input");
    }
}
