/*
 * Four string styled properties hold the text before a link, the link's text, its URL and the text
 * after it, for the control's markup to bind to. Each CLR property only reads or writes its
 * registered styled property, so values from XAML, styles or bindings all go through the Avalonia
 * property system.
 */
using Avalonia;
using Avalonia.Controls;

namespace IxmeRen.Views.Controls;

public partial class HyperlinkTextBoxControl : UserControl
{
    public string PrecedingText
    {
        get => GetValue(PrecedingTextProperty);
        set => SetValue(PrecedingTextProperty, value);
    }

    public string SucceedingText
    {
        get => GetValue(SucceedingTextProperty);
        set => SetValue(SucceedingTextProperty, value);
    }

    public string HyperlinkText
    {
        get => GetValue(HyperlinkTextProperty);
        set => SetValue(HyperlinkTextProperty, value);
    }

    public string HyperlinkUrl
    {
        get => GetValue(HyperlinkUrlProperty);
        set => SetValue(HyperlinkUrlProperty, value);
    }

    /// <summary>
    /// These are registered with no default value, so each property is null until it is set.
    /// </summary>
    public static readonly StyledProperty<string> PrecedingTextProperty = AvaloniaProperty.Register<HyperlinkTextBoxControl, string>(nameof(PrecedingText));
    public static readonly StyledProperty<string> SucceedingTextProperty = AvaloniaProperty.Register<HyperlinkTextBoxControl, string>(nameof(SucceedingText));
    public static readonly StyledProperty<string> HyperlinkTextProperty = AvaloniaProperty.Register<HyperlinkTextBoxControl, string>(nameof(HyperlinkText));
    public static readonly StyledProperty<string> HyperlinkUrlProperty = AvaloniaProperty.Register<HyperlinkTextBoxControl, string>(nameof(HyperlinkUrl));
    
    public HyperlinkTextBoxControl()
    {
        InitializeComponent();
    }
}
