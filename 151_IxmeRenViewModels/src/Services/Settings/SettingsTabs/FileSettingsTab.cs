/*
 * Holds the file tab's state: on/off options for exporting files and handling DJ libraries, plus
 * an optional folder format built from two chosen track fields. The folder format switch is a
 * separate BoolOption kept outside Options, so it is not part of AllOptions; SettingsViewModel
 * reads and writes it as IsPathFormatEnabled and the two fields as PathFormatItems.
 * IsPathFormatVisible follows the switch's Checked value.
 */
using System;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Services.Settings.SpecificOptions;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How exported files are named and placed: the folder format from the track's fields; and how files and DJ
/// libraries are read and written.
/// </summary>
public class FileSettingsTab : SettingsTab
{
    /// <summary>
    /// These defaults match SavedSettings' path format items; SettingsViewModel's ApplyAsync
    /// replaces them on load.
    /// </summary>
    private string _firstPathFormatItem = "Artist";
    private string _secondPathFormatItem = "Album";

    public FileSettingsTab()
    {
        PathFormatOption.Display = PathFormatOption.DisplayName = LocalizationProvider.Localization.Settings.PathFormat;
        // IsPathFormatVisible is computed, so this re-raises it whenever the switch flips, letting
        // the view show or hide the format pickers.
        PathFormatOption.WhenAnyValue(x => x.Checked).Subscribe(_ => this.RaisePropertyChanged(nameof(IsPathFormatVisible)));
        AddOptions(SettingsOptionType.TransferWithAlbumCovers, SettingsOptionType.SaveM3UWithRelativePath,
            SettingsOptionType.SelectFolderInsteadOfMultipleFiles, SettingsOptionType.ScanLocalFolder,
            SettingsOptionType.MatchTrackMetadataWithPath, SettingsOptionType.AllMediaToSingleDjFile,
            SettingsOptionType.ReplaceOldTracksOrTrackMarkers, SettingsOptionType.ReadAbletonClipsWithWarpMarkers,
            SettingsOptionType.TransferMusicToExistingTraktorTrackCollection,
            SettingsOptionType.TransferPlaylistsToExistingRekordboxCollection,
            SettingsOptionType.ImportNotFoundItemsToMediaMonkeyDb, SettingsOptionType.UsePlexStrictPathMatchingMode);
    }

    public BoolOption PathFormatOption { get; } = new();

    public IReadOnlyList<string> PathFormatItems { get; } = new[] { "Artist", "Album", "Genre", "Year" };

    public string FirstPathFormatItem
    {
        get => _firstPathFormatItem;
        set => this.RaiseAndSetIfChanged(ref _firstPathFormatItem, value);
    }

    public string SecondPathFormatItem
    {
        get => _secondPathFormatItem;
        set => this.RaiseAndSetIfChanged(ref _secondPathFormatItem, value);
    }

    public bool IsPathFormatVisible => PathFormatOption.Checked;
}
