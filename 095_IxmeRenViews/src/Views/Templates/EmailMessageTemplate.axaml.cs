/*
 * A reusable Avalonia content control for an email-message form, exposing its header texts,
 * recipient address, subject content, letter body, error flag and a command as styled properties
 * that a page can set or bind from XAML. Each CLR property only reads or writes its registered
 * styled property, so bindings, styles and code all share one value.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Templates;

public partial class EmailMessageTemplate : ContentControl
{
    /// <summary>
    /// Registered with no default value, so string properties start as null until they are set or
    /// bound.
    /// </summary>
    public static readonly StyledProperty<string> PageHeaderProperty = AvaloniaProperty.Register<EmailMessageTemplate, string>(nameof(PageHeader));

    public string PageHeader
    {
        get => GetValue(PageHeaderProperty);
        set => SetValue(PageHeaderProperty, value);
    }
    
    public static readonly StyledProperty<string> HeaderProperty = AvaloniaProperty.Register<EmailMessageTemplate, string>(nameof(Header));

    public string Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }
    
    public static readonly StyledProperty<string> EmailProperty = AvaloniaProperty.Register<EmailMessageTemplate, string>(nameof(Email));

    public string Email
    {
        get => GetValue(EmailProperty);
        set => SetValue(EmailProperty, value);
    }
    
    /// <summary>
    /// The control only stores this command, and nothing in this code-behind calls it.
    /// </summary>
    public static readonly StyledProperty<System.Windows.Input.ICommand> CheckFormsCommandProperty = AvaloniaProperty.Register<EmailMessageTemplate, System.Windows.Input.ICommand>(nameof(CheckFormsCommand));

    public System.Windows.Input.ICommand CheckFormsCommand
    {
        get => GetValue(CheckFormsCommandProperty);
        set => SetValue(CheckFormsCommandProperty, value);
    }
    
    /// <summary>
    /// Defaults to false, so the flag stays off until a binding sets it.
    /// </summary>
    public static readonly StyledProperty<bool> IsErrorVisibleProperty = AvaloniaProperty.Register<EmailMessageTemplate, bool>(nameof(IsErrorVisible));

    public bool IsErrorVisible
    {
        get => GetValue(IsErrorVisibleProperty);
        set => SetValue(IsErrorVisibleProperty, value);
    }
    
    /// <summary>
    /// Typed as object rather than string, so callers may supply any value for the subject, not
    /// only text.
    /// </summary>
    public static readonly StyledProperty<object> SubjectContentProperty = AvaloniaProperty.Register<EmailMessageTemplate, object>(nameof(SubjectContent));

    public object SubjectContent
    {
        get => GetValue(SubjectContentProperty);
        set => SetValue(SubjectContentProperty, value);
    }
    
    
    public static readonly StyledProperty<string> LetterBodyProperty = AvaloniaProperty.Register<EmailMessageTemplate, string>(nameof(LetterBody));

    public string LetterBody
    {
        get => GetValue(LetterBodyProperty);
        set => SetValue(LetterBodyProperty, value);
    }
    
    public EmailMessageTemplate()
    {
        // Loads the paired .axaml markup into this control during construction.
        InitializeComponent();
    }
}
