/*
 * Hosts the markup-defined control for a StatsViewModelBase tab and exposes that view model as a
 * bindable styled property.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.Views.Controls.TabControls.Interfaces;

namespace IxmeRen.Views.Controls;

public partial class StatsControl : UserControl, ITabControl<StatsViewModelBase>
{
    /// <summary>
    /// Registering it as a styled property lets markup bind and style SelectedTab; its default is
    /// null until set.
    /// </summary>
    public static readonly StyledProperty<StatsViewModelBase?> SelectedTabProperty =
        AvaloniaProperty.Register<StatsControl, StatsViewModelBase?>(nameof(SelectedTab));

    public new StatsViewModelBase? SelectedTab
    {
        get => GetValue(SelectedTabProperty);
        set => SetValue(SelectedTabProperty, value);
    }

    public StatsControl()
    {
        // Loads the control's AXAML markup, so bindings to SelectedTab are only in place after
        // construction.
        InitializeComponent();
    }
}
