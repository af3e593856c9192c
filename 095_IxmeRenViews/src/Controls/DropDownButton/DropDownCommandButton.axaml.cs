/*
 * A user control that loads its own markup and exposes a command, an optional command parameter
 * and the button's content as Avalonia properties that XAML can bind. Command is a direct property
 * backed by a private field, while CommandParameter and ButtonContent are styled properties whose
 * values are held by the property system. InitializeComponent also stores a reference to the
 * markup element named "DropDownItem".
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.DropDownButton;

public class DropDownCommandButton : UserControl
{
    /// <summary>
    /// A direct property keeps its value in _command through these getter and setter lambdas, and
    /// enableDataValidation passes binding validation errors to the control.
    /// </summary>
    public static readonly DirectProperty<DropDownCommandButton, ICommand> CommandProperty =
        AvaloniaProperty.RegisterDirect<DropDownCommandButton, ICommand>(nameof(Command), button => button.Command,
            (button, command) => button.Command = command, enableDataValidation: true);

    public static readonly StyledProperty<object?> CommandParameterProperty =
        AvaloniaProperty.Register<DropDownCommandButton, object?>(nameof(CommandParameter));

    public static readonly StyledProperty<object> ButtonContentProperty =
        AvaloniaProperty.Register<DropDownCommandButton, object>(nameof(ButtonContent));

    private ICommand _command;

    internal UserControl DropDownItem;

    public DropDownCommandButton()
    {
        InitializeComponent();
    }

    public ICommand Command
    {
        get => _command;
        set => SetAndRaise(CommandProperty, ref _command, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public object ButtonContent
    {
        get => GetValue(ButtonContentProperty);
        set => SetValue(ButtonContentProperty, value);
    }


    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
        DropDownItem = this.FindNameScope()?.Find<UserControl>("DropDownItem");
    }
}
