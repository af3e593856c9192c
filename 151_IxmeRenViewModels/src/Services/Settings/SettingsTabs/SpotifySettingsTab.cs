using IxmeRen.Shared.Settings.Enums;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// Spotify's settings: the accuracy of its searches, and liking a playlist instead of copying it.
/// </summary>
public class SpotifySettingsTab : SettingsTab
{
    private uint _transferAccuracy = 80;

    public SpotifySettingsTab()
    {
        AddOptions(SettingsOptionType.LikePlaylistInsteadOfCloning);
    }

    public uint TransferAccuracy
    {
        get => _transferAccuracy;
        set => this.RaiseAndSetIfChanged(ref _transferAccuracy, value);
    }

    public int TransferAccuracyMin { get; set; } = 0;

    public int TransferAccuracyMax { get; set; } = 100;

}
