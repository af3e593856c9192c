using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using ReactiveUI;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace IxmeRen.Views.Views.Settings.TransferSettings;

public partial class TransferSettingsControl : UserControl
{
    private SettingsViewModel _settingsViewModel;
    private TransferSettingsTab _selectedSettingsTab;

    public TransferSettingsControl()
    {
        this.InitializeComponent();
    }

    protected override void OnInitialized()
    {
        // DataContext must already be a SettingsViewModel here; it is read only once.
        _settingsViewModel = DataContext as SettingsViewModel;
        // The tab comes from the static SettingsViewModel member, not the DataContext instance.
        _selectedSettingsTab = SettingsViewModel.TransferSettingsTab;

        // The stored category is pushed first, so the reverse binding starts by writing back that
        // same value.
        _selectedSettingsTab
            .WhenAnyValue(x => x.SelectedSearchResultFilterCategory)
            .BindTo(this, x => x.MinimumMatchingLevelCombobox.SelectedItem);

        MinimumMatchingLevelCombobox
            .WhenAnyValue(x => x.SelectedItem)
            .BindTo(this, x => x._selectedSettingsTab.SelectedSearchResultFilterCategory);

        // The path follows SelectedTransferPreset, so switching presets reloads the slider.
        _settingsViewModel
            .WhenAnyValue(x => x.SelectedTransferPreset.TransferAccuracy)
            .BindTo(this, x => x.TransferAccuracySlider.Value);

        // Written to the preset selected at the time: a binding to the preset's path wrote the value that the slider
        // takes from a newly picked preset into the preset picked before. Not while the tab leaves the page: the
        // slider, without its data context then, drops to 0.
        TransferAccuracySlider
            .WhenAnyValue(x => x.Value)
            .Where(_ => DataContext != null)
            .Subscribe(value => _settingsViewModel.SelectedTransferPreset.TransferAccuracy = (uint)value);

        base.OnInitialized();
    }
}
