/*
 * Abstract Avalonia base for tab controls bound to any TabViewModelBase; it stores the tab in a
 * styled SelectedTab property so that ITabControl callers can set it and subclass markup can bind
 * to it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.Views.Controls.TabControls.Interfaces;
using ReactiveUI;
using ScottPlot;
using ScottPlot.Avalonia;

namespace IxmeRen.Views.Controls.Base;

public abstract class TabUserControlBase : UserControl, ITabControl<TabViewModelBase>
{
    public static readonly StyledProperty<TabViewModelBase> SelectedTabProperty = AvaloniaProperty.Register<TabUserControlBase, TabViewModelBase>(nameof(SelectedTab));

    public TabViewModelBase? SelectedTab
    {
        get => GetValue(SelectedTabProperty);
        set => SetValue(SelectedTabProperty, value);
    }
}
