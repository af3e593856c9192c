/*
 * Loads its XAML layout, then looks up three named child controls in its name scope and keeps them
 * in fields, and exposes the selected settings tab as a styled property that XAML can bind.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using IxmeRen.Views.Views.Settings.Controls;

namespace IxmeRen.Views.Views.Settings.OptionSettings;

public class OptionSettingsControl : UserControl
{
    internal UserControl? OptionSettingsRootControl;
    internal ListBox? OptionGroups;
    internal ListBox? myList;

    public static readonly StyledProperty<SettingsTab?> SelectedSettingsTabProperty = AvaloniaProperty.Register<OptionSettingsControl, SettingsTab?>(
        "SelectedSettingsTab");

    public SettingsTab? SelectedSettingsTab
    {
        get => GetValue(SelectedSettingsTabProperty);
        set => SetValue(SelectedSettingsTabProperty, value);
    }


    public OptionSettingsControl()
    {
        InitializeComponent(true);
    }

    /// <summary>
    /// Each lookup gives null when no name scope exists or a name is missing, and skipping the XAML
    /// load leaves no scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        var rootScope = this.FindNameScope();
        OptionSettingsRootControl = rootScope?.Find<UserControl>("OptionSettingsRootControl");
        var groupsScope = this.FindNameScope();
        OptionGroups = groupsScope?.Find<ListBox>("OptionGroups");
        var listScope = this.FindNameScope();
        myList = listScope?.Find<ListBox>("myList");
    }
}
