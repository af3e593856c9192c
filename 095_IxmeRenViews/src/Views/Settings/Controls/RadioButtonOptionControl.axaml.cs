/*
 * Code-behind for a settings user control that exposes two bindable direct properties, Group and
 * Option, so a parent can pass in a group name and an IxmeRenSettingsOption. Each property keeps
 * its value in a private field and raises change notifications through SetAndRaise, so bindings
 * follow updates.
 */
using Avalonia.Data;
using Avalonia.Styling;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.Views.Controls.RadioButton;

namespace IxmeRen.Views.Views.Settings.Controls;

using Avalonia.Controls;
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

public partial class RadioButtonOptionControl : UserControl
{
    private string _group;
    private IxmeRenSettingsOption _option;
    /// <summary>
    /// As a direct property, the value lives in _group rather than Avalonia's value store, and the
    /// registered lambdas read and write through the Group CLR property.
    /// </summary>
    public static readonly global::Avalonia.DirectProperty<global::IxmeRen.Views.Views.Settings.Controls.RadioButtonOptionControl, string> GroupProperty
        = global::Avalonia.AvaloniaProperty.RegisterDirect<global::IxmeRen.Views.Views.Settings.Controls.RadioButtonOptionControl, string>("Group", (_) => _.Group, (_, __) => _.Group = __);
    
    public string Group
    {
        get => _group;
        // SetAndRaise stores the value and raises a change notification only when it differs from
        // the current one.
        set => SetAndRaise(GroupProperty, ref _group, value);
    }
    
    public static readonly global::Avalonia.DirectProperty<global::IxmeRen.Views.Views.Settings.Controls.RadioButtonOptionControl, global::IxmeRen.ViewModels.Services.Settings.IxmeRenSettingsOption> OptionProperty
        = global::Avalonia.AvaloniaProperty.RegisterDirect<global::IxmeRen.Views.Views.Settings.Controls.RadioButtonOptionControl, global::IxmeRen.ViewModels.Services.Settings.IxmeRenSettingsOption>("Option", (_) => _.Option, (_, __) => _.Option = __);
    
    public global::IxmeRen.ViewModels.Services.Settings.IxmeRenSettingsOption Option
    {
        get => _option;
        set => SetAndRaise(OptionProperty, ref _option, value);
    }
    
    public RadioButtonOptionControl()
    {
        InitializeComponent();
    }
}
