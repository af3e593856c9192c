/*
 * Keeps the Spotify settings tab's transfer accuracy and a slider in step both ways, and takes the
 * slider's minimum and maximum from the same tab once the control has initialized.
 */
using System.Reactive;
using System.Reactive.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.ReactiveUI;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using ReactiveUI;

namespace IxmeRen.Views.Views.Settings.SpotifySettings;

public partial class SpotifySettingsControl : ReactiveUserControl<SettingsViewModel>
{
    private SpotifySettingsTab _selectedSettingsTab = null!;

    public SpotifySettingsControl()
    {
        InitializeComponent();
    }

    protected override void OnInitialized()
    {
        // The tab is read first because every binding below uses it as its source or target.
        _selectedSettingsTab = SettingsViewModel.SpotifySettingsTab;

        _selectedSettingsTab.WhenAnyValue(x => x.TransferAccuracy)
            .Select(x => (int)x)
            .BindTo(this, x => x.SliderControlTransfer.Value);

        // Casting to uint drops any fraction of the slider value, so 3.7 is stored as 3.
        SliderControlTransfer.WhenAnyValue(x => x.Value)
            .Select(x => (uint)x)
            .BindTo(this, x => x._selectedSettingsTab.TransferAccuracy);

        // The Binding has a Source but no Path, so it binds to the minimum value itself.
        SliderControlTransfer.Bind(IxmeRen.Views.Controls.SliderControl.MinimumProperty, new Binding
        {
            Source = _selectedSettingsTab.TransferAccuracyMin,
        });

        SliderControlTransfer.Bind(IxmeRen.Views.Controls.SliderControl.MaximumProperty, new Binding
        {
            Source = _selectedSettingsTab.TransferAccuracyMax,
        });
        
        base.OnInitialized();
    }
}
