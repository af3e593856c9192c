/*
 * Reusable Avalonia user control that lays out a command's view. Its styled properties hold a
 * title, a help command, a confirm button's caption, command and enabled state, and a body
 * control, so XAML that uses it can bind each one. The constructor loads the paired XAML first and
 * only then looks up the named root element, since that element exists only after loading.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Commands.Templates;

public class CommandTemplate : UserControl
{
    /// <summary>
    /// Set by InitializeComponent; it stays null when the control has no name scope or no
    /// UserControl named CommandRootTemplate.
    /// </summary>
    internal UserControl CommandRootTemplate;

    public static readonly StyledProperty<string> TitleProperty = AvaloniaProperty.Register<CommandTemplate, string>(nameof(Title));

    public string Title
    {
        get { return GetValue(TitleProperty); }
        set { SetValue(TitleProperty, value); }
    }

    public ICommand HelpCommand
    {
        get { return GetValue(HelpCommandProperty); }
        set { SetValue(HelpCommandProperty, value); }
    }

    public string ConfirmTitle
    {
        get { return GetValue(ConfirmTitleProperty); }
        set { SetValue(ConfirmTitleProperty, value); }
    }

    public ICommand ConfirmCommand
    {
        get { return GetValue(ConfirmCommandProperty); }
        set { SetValue(ConfirmCommandProperty, value); }
    }

    public bool IsConfirmEnabled
    {
        get { return GetValue(IsConfirmEnabledProperty); }
        set { SetValue(IsConfirmEnabledProperty, value); }
    }

    public Control Body
    {
        get { return GetValue(BodyProperty); }
        set { SetValue(BodyProperty, value); }
    }

    public CommandTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false the markup is not loaded, so the lookup finds nothing unless XAML was
    /// loaded elsewhere.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        CommandRootTemplate = NameScopeExtensions.FindNameScope(this)?.Find<UserControl>(nameof(CommandRootTemplate));
    }

    public static readonly StyledProperty<ICommand> HelpCommandProperty = AvaloniaProperty.Register<CommandTemplate, ICommand>(nameof(HelpCommand));
    
    public static readonly StyledProperty<string> ConfirmTitleProperty = AvaloniaProperty.Register<CommandTemplate, string>(nameof(ConfirmTitle));
    
    public static readonly StyledProperty<ICommand> ConfirmCommandProperty = AvaloniaProperty.Register<CommandTemplate, ICommand>(nameof(ConfirmCommand));
    
    /// <summary>
    /// Defaults to true, so confirm stays enabled unless something sets or binds it false.
    /// </summary>
    public static readonly StyledProperty<bool> IsConfirmEnabledProperty = AvaloniaProperty.Register<CommandTemplate, bool>(nameof(IsConfirmEnabled), true);
    
    public static readonly StyledProperty<Control> BodyProperty = AvaloniaProperty.Register<CommandTemplate, Control>(nameof(Body));
}
