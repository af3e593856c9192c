/*
 * Abstract ContentControl base for tab content templates; SelectedContentTab is a styled property,
 * so template markup can bind to the TabViewModelBase being shown.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.Views.Controls.TabTemplates.Base;

public abstract class TabContentControlBase : ContentControl
{
    public static readonly StyledProperty<TabViewModelBase> SelectedContentTabProperty =
        AvaloniaProperty.Register<TabContentControlBase, TabViewModelBase>(nameof(SelectedContentTab));

    public TabViewModelBase? SelectedContentTab
    {
        get => GetValue(SelectedContentTabProperty);
        set => SetValue(SelectedContentTabProperty, value);
    }
}
