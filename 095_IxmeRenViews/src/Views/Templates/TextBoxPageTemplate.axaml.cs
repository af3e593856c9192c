/*
 * Defines a reusable page control whose header text, input-box text, input value and submit
 * command are Avalonia styled properties that a parent view can set or bind; the constructor loads
 * its markup, and InitializeComponent looks up the named root control and text box.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Templates;

public class TextBoxPageTemplate : UserControl
{
    /// <summary>
    /// Each property is registered with no default value, so it reads null until set or bound.
    /// </summary>
    public static readonly StyledProperty<string> HeaderTextProperty =
        AvaloniaProperty.Register<TextBoxPageTemplate, string>(nameof(HeaderText));

    public static readonly StyledProperty<string> InputBoxTextProperty =
        AvaloniaProperty.Register<TextBoxPageTemplate, string>(nameof(InputBoxText));

    public static readonly StyledProperty<string> InputValueProperty =
        AvaloniaProperty.Register<TextBoxPageTemplate, string>(nameof(InputValue));

    public static readonly StyledProperty<ICommand> SubmitCommandProperty =
        AvaloniaProperty.Register<TextBoxPageTemplate, ICommand>(nameof(SubmitCommand));

    internal UserControl TextBoxPageTemplateRootControl;

    internal TextBox Input;

    public TextBoxPageTemplate()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public string HeaderText
    {
        get => GetValue(HeaderTextProperty);

        set => SetValue(HeaderTextProperty, value);
    }

    public string InputBoxText
    {
        get => GetValue(InputBoxTextProperty);

        set => SetValue(InputBoxTextProperty, value);
    }

    public string InputValue
    {
        get => GetValue(InputValueProperty);

        set => SetValue(InputValueProperty, value);
    }

    public ICommand SubmitCommand
    {
        get => GetValue(SubmitCommandProperty);

        set => SetValue(SubmitCommandProperty, value);
    }

    /// <summary>
    /// With loadXaml false only the two name lookups run; either field stays null when the control
    /// has no name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml is true) AvaloniaXamlLoader.Load(this);

        this.TextBoxPageTemplateRootControl = this.FindNameScope()?.Find<UserControl>("TextBoxPageTemplateRootControl");
        this.Input = this.FindNameScope()?.Find<TextBox>("Input");
    }
}
