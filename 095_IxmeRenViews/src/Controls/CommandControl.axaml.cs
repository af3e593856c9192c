/*
 * A user control that exposes a command, its parameter, a class name, a highlight flag and tooltip
 * text as bindable properties, and builds its visuals from the paired markup. Command is a direct
 * property kept in an ordinary field. The other four are styled properties held in Avalonia's
 * property store, so styles as well as bindings can set them.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Media.Immutable;
using Avalonia.Layout;
using System.Windows.Input;
using Avalonia.Styling;
using Avalonia.Xaml.Interactions.Core;

namespace IxmeRen.Views.Controls
{
    public partial class CommandControl : UserControl
    {
        /// <summary>
        /// Backing field for Command. Write it only through the setter, or bound targets miss the
        /// change.
        /// </summary>
        private ICommand _command;

        public ICommand Command
        {
            get => _command;
            // SetAndRaise stores the value and raises a property change only when it differs from
            // the current one.
            set => SetAndRaise(CommandProperty, ref _command, value);
        }

        /// <summary>
        /// Registering Command as a direct property keeps its value in the field above. Data
        /// validation lets a failing binding on it report errors on this control.
        /// </summary>
        public static readonly DirectProperty<CommandControl, ICommand>
            CommandProperty = AvaloniaProperty.RegisterDirect<CommandControl, ICommand>(nameof(Command),
            button => button.Command,
            (button, command) => button.Command = command, enableDataValidation: true);

        public static readonly StyledProperty<object?> CommandParameterProperty =
            AvaloniaProperty.Register<CommandControl, object?> (nameof(CommandParameter));

        public object? CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public static readonly StyledProperty<string?> CommandClassProperty =
            AvaloniaProperty.Register<CommandControl, string?>(nameof(CommandClass));

        public string? CommandClass
        {
            get => GetValue(CommandClassProperty);
            set => SetValue(CommandClassProperty, value);
        }

        /// <summary>
        /// Defaults to false, so the control starts unhighlighted until a binding or style sets it.
        /// </summary>
        public static readonly StyledProperty<bool> CommandHighlightedProperty =
            AvaloniaProperty.Register<CommandControl, bool>(nameof(CommandHighlighted), false);

        public bool CommandHighlighted
        {
            get => GetValue(CommandHighlightedProperty);
            set => SetValue(CommandHighlightedProperty, value);
        }

        public static readonly StyledProperty<string?> CommandToolTipProperty =
            AvaloniaProperty.Register<CommandControl, string?>(nameof(CommandToolTip));

        public string? CommandToolTip
        {
            get => GetValue(CommandToolTipProperty);
            set => SetValue(CommandToolTipProperty, value);
        }

        public CommandControl()
        {
            InitializeComponent();
        }
    }
}
