/*
 * Avalonia user control that holds the selected tile tab in a styled property, so the tab-control
 * interface can set it and XAML can bind to it.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.Views.Controls;

public partial class ChartsControl : UserControl, TabControls.Interfaces.ITabControl<TilesTabViewModelBase>
{
    /// <summary>
    /// Backing store for SelectedTab, so bindings and styles can set it.
    /// </summary>
    public static readonly StyledProperty<TilesTabViewModelBase>? SelectedTabProperty =
        AvaloniaProperty.Register<ChartsControl, TilesTabViewModelBase>(nameof(SelectedTab));

    public TilesTabViewModelBase? SelectedTab
    {
        get => GetValue(SelectedTabProperty);

        set => SetValue(SelectedTabProperty, value);
    }
    public ChartsControl()
    {
        // Loads the paired XAML layout.
        this.InitializeComponent();
    }
}
