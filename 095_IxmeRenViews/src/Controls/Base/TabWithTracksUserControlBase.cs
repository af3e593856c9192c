/*
 * Same pattern as TabUserControlBase, but with SelectedTab typed as TabWithTracksViewModelBase so
 * that bindings in subclass markup see that type's members.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.Views.Controls.TabControls.Interfaces;

namespace IxmeRen.Views.Controls.Base;

public abstract class TabWithTracksUserControlBase : UserControl, ITabControl<TabWithTracksViewModelBase>
{
    public static readonly StyledProperty<TabWithTracksViewModelBase> SelectedTabProperty = AvaloniaProperty.Register<TabWithTracksUserControlBase, TabWithTracksViewModelBase>(nameof(SelectedTab));

    public TabWithTracksViewModelBase? SelectedTab
    {
        get => GetValue(SelectedTabProperty);
        set => SetValue(SelectedTabProperty, value);
    }
}
