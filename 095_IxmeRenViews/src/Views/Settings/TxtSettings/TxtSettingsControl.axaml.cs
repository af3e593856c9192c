/*
 * Links the three format combo boxes of this settings control to one shared TXT settings tab,
 * wiring them when the control is initialized.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Helpers;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.Views.Controls.ComboBox;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;

namespace IxmeRen.Views.Views.Settings.TxtSettings;

public partial class TxtSettingsControl : UserControl
{
    private TxtSettingsTab _selectedSettingsTab;
    
    public TxtSettingsControl()
    {
        InitializeComponent();
    }
    
    protected override void OnInitialized()
    {
        // The tab is fetched once here, so all three bindings below target the same instance.
        _selectedSettingsTab = SettingsViewModel.TxtSettingsTab;

        // Each combo box is tied to its own format item on that tab: first, second and third.
        SelectedFirstTxtFormatCombobox.BindSelectedItem<TxtSettingsTab>(_selectedSettingsTab,
            x => x.FirstTxtFormatItem);

        SelectedSecondTxtFormatCombobox.BindSelectedItem<TxtSettingsTab>(_selectedSettingsTab,
            x => x.SecondTxtFormatItem);

        SelectedThirdTxtFormatCombobox.BindSelectedItem<TxtSettingsTab>(_selectedSettingsTab,
            x => x.ThirdTxtFormatItem);
        base.OnInitialized();
    }
}
