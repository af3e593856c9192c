/*
 * A header control that exposes a title plus close and help commands as styled properties, so
 * markup can bind to them. Its constructor loads the control's XAML and then looks up named
 * children into fields.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Commands.Controls
{
    public class CommandHeaderControl : Avalonia.Controls.UserControl
    {
        public static readonly StyledProperty<string> TitleProperty =
            AvaloniaProperty.Register<CommandHeaderControl, string>(nameof(Title));

        public static readonly StyledProperty<ICommand> CloseCommandProperty =
            AvaloniaProperty.Register<CommandHeaderControl, ICommand>(nameof(CloseCommand));

        public static readonly StyledProperty<ICommand> HelpCommandProperty =
            AvaloniaProperty.Register<CommandHeaderControl, ICommand>(nameof(HelpCommand));

        /// <summary>
        /// InitializeComponent fills these fields by name lookup. A field stays null when no name
        /// scope is found or nothing carries that name.
        /// </summary>
        internal UserControl CommandHeaderRootControl;
        internal TextBlock Header;
        internal Button Help;

        public CommandHeaderControl()
        {
            InitializeComponent(true);
        }

        public string Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ICommand CloseCommand
        {
            get => GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public ICommand HelpCommand
        {
            get => GetValue(HelpCommandProperty);
            set => SetValue(HelpCommandProperty, value);
        }

        /// <summary>
        /// Named lookups run after loading, because names exist only once the markup has been
        /// loaded.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            this.CommandHeaderRootControl = this.FindNameScope()?.Find<UserControl>("CommandHeaderRootControl");
            this.Header = this.FindNameScope()?.Find<TextBlock>("Header");
            this.Help = this.FindNameScope()?.Find<Button>("Help");
        }
    }
}
