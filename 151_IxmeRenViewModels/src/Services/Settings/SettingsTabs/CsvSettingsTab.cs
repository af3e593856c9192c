using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How CSV files are written and read (shown by CsvSettingsViewModel).
/// </summary>
public class CsvSettingsTab : SettingsTab
{
    public CsvSettingsTab()
    {
        AddOptions(SettingsOptionType.CSVToSingleFile, SettingsOptionType.AddPlaylistTitleForCsvTrack,
            SettingsOptionType.GroupTracksIntoSeparatePlaylistsByPlaylistTitle, SettingsOptionType.AddSourceServiceTrackInfo);
    }
}
