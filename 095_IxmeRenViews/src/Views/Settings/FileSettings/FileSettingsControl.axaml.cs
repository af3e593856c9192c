/*
 * Avalonia settings panel that loads its XAML, finds two named path-format combo boxes, and once
 * initialized binds each one's selected item to the matching property of the file settings tab
 * held by SettingsViewModel.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Controls.ComboBox;
using IxmeRen.Views.Helpers;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;

namespace IxmeRen.Views.Views.Settings.FileSettings;

public class FileSettingsControl : UserControl
{
    private FileSettingsTab _selectedSettingsTab;

    internal UniqueComboBox? SelectedFirstPathFormatCombobox;
    internal UniqueComboBox? SelectedSecondPathFormatCombobox;

    public FileSettingsControl()
    {
        InitializeComponent();
    }

    protected override void OnInitialized()
    {
        _selectedSettingsTab = SettingsViewModel.FileSettingsTab;

        // Depends on InitializeComponent having run in the constructor to fill these fields; they
        // stay null if the name scope lookup finds nothing.
        SelectingItemsControlBindingHelper.BindSelectedItem(SelectedFirstPathFormatCombobox, _selectedSettingsTab, x => x.FirstPathFormatItem);
        SelectingItemsControlBindingHelper.BindSelectedItem(SelectedSecondPathFormatCombobox, _selectedSettingsTab, x => x.SecondPathFormatItem);

        base.OnInitialized();
    }

    /// <summary>
    /// Passing false skips loading the XAML but still re-reads both combo box references from the
    /// current name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        SelectedFirstPathFormatCombobox = this.FindNameScope()?.Find<UniqueComboBox>("SelectedFirstPathFormatCombobox");
        SelectedSecondPathFormatCombobox = this.FindNameScope()?.Find<UniqueComboBox>("SelectedSecondPathFormatCombobox");
    }
}
