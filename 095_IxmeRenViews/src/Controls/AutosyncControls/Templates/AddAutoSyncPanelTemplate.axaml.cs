/*
 * Content control that exposes a bindable add command as a styled property and loads its XAML
 * markup when it is constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System.Windows.Input;

namespace IxmeRen.Views.Controls.AutosyncControls.Templates
{
    public class AddAutoSyncPanelTemplate : ContentControl
    {
        /// <summary>
        /// Registered under the name AddAutoSyncCommand, so markup and bindings can set or bind the
        /// command.
        /// </summary>
        public static readonly StyledProperty<ICommand> AddAutoSyncCommandProperty =
            AvaloniaProperty.Register<AddAutoSyncPanelTemplate, ICommand>("AddAutoSyncCommand");

        public ICommand AddAutoSyncCommand
        {
            get { return GetValue(AddAutoSyncCommandProperty); }
            set { SetValue(AddAutoSyncCommandProperty, value); }
        }

        public AddAutoSyncPanelTemplate()
        {
            InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
