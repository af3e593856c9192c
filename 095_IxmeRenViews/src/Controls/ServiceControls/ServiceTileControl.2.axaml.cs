/*
 * Declares two styled properties on a tile control, one holding a reactive command that takes a
 * section view model and one holding a group style key, so that both can be set by binding or
 * style.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;

namespace IxmeRen.Views.Controls.ServiceControls;

public partial class ServiceTileControl : UserControl
{
    public static readonly StyledProperty<ReactiveCommand<SectionViewModelBase, System.Reactive.Unit>?> CommandProperty =
        AvaloniaProperty.Register<ServiceTileControl, ReactiveCommand<SectionViewModelBase, System.Reactive.Unit>?>(
            nameof(Command));

    /// <summary>
    /// When nothing sets it, the value is the enum's default.
    /// </summary>
    public static readonly StyledProperty<ServiceGroupStyleKey> GroupStyleKeyProperty =
        AvaloniaProperty.Register<ServiceTileControl, ServiceGroupStyleKey>(
            nameof(GroupStyleKey));

    public ServiceTileControl()
    {
        // Loads the control's markup, which must happen before any child it defines exists.
        InitializeComponent();
    }
    public ReactiveCommand<SectionViewModelBase, System.Reactive.Unit> Command
    {
        // Reads through the property system, so values set by bindings or styles are returned.
        get => GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }    
    public ServiceGroupStyleKey GroupStyleKey
    {
        get => GetValue(GroupStyleKeyProperty);
        set => SetValue(GroupStyleKeyProperty, value);
    }
}
