/*
 * A user control that acts as a tab control for TabViewModelBase view models, holding the current
 * tab in the SelectedTab styled property so a binding or parent view can supply it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.Views.Controls.TabControls.Interfaces;
using Avalonia.Styling;
using Avalonia.Logging;
using Avalonia;

namespace IxmeRen.Views.Controls.TabControls.Base
{
    public partial class CommandBarControl : UserControl, ITabControl<TabViewModelBase>
    {

        public TabViewModelBase SelectedTab
        {
            get => GetValue(SelectedTabProperty);
            set => SetValue(SelectedTabProperty, value);
        }
        /// <summary>
        /// No default value is given at registration, so SelectedTab is null until a binding or
        /// setter supplies a tab.
        /// </summary>
        public static readonly StyledProperty<TabViewModelBase> SelectedTabProperty = AvaloniaProperty.Register<CommandBarControl, TabViewModelBase>(
            nameof(SelectedTab));

        public CommandBarControl()
        {
            this.InitializeComponent();
        }

    }
}
