/*
 * A reusable reload button that exposes a loading flag, a command and its parameter as styled
 * properties so the surrounding XAML can bind them. The constructor loads the XAML, then looks up
 * the named root control for later use.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Interactivity;
using Avalonia.Logging;
using Avalonia.Markup.Xaml;
using System.Windows.Input;

namespace IxmeRen.Views.Controls;

public class ReloadButton : UserControl
{
    /// <summary>
    /// Defaults to false until a binding or style sets it.
    /// </summary>
    public static readonly StyledProperty<bool> IsLoadingProperty = AvaloniaProperty.Register<ReloadButton, bool>(nameof(IsLoading));

    public bool IsLoading
    {
        get => GetValue(IsLoadingProperty);
        set => SetValue(IsLoadingProperty, value);
    }

    public static readonly StyledProperty<ICommand> CommandProperty = AvaloniaProperty.Register<ReloadButton, ICommand>(nameof(Command));

    public ICommand Command
    {
        get => GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    /// <summary>
    /// Passed along with Command so one command can serve several buttons.
    /// </summary>
    public static readonly StyledProperty<object> CommandParameterProperty = AvaloniaProperty.Register<ReloadButton, object>(nameof(CommandParameter));

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    internal UserControl ReloadButtonRootControl;

    public ReloadButton()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        ReloadButtonRootControl = this.FindNameScope()?.Find<UserControl>("ReloadButtonRootControl");
    }
}
