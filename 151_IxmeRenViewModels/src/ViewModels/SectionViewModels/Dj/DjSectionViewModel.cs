using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// A DJ program's library file as a destination. A playlist created here is written into the file that FilePath
/// names, else the one the user picks in the file dialog (picked once for all the playlists of a transfer when the
/// setting AllMediaToSingleDjFile is on); a format whose file holds one playlist writes the next playlists beside it,
/// named after them. A DJ program holds files: the tracks added are those whose location is a file on this computer.
/// A file that exists is added to where the format's writer can: next to what it holds (Transfer), or replacing its
/// playlist of the same name (Merge), as chosen on the SelectTransferDjType page (PrepareDestinationAsync) or else by
/// the setting ReplaceOldTracksOrTrackMarkers.
/// </summary>
public abstract class DjSectionViewModel : SectionViewModelBase
{
    private readonly Dictionary<string, string> _playlistFiles = new(StringComparer.Ordinal);
    private string _pickedPath;

    protected DjSectionViewModel(string name, IxmeRenFileType fileType)
        : base(name, ServicesGroupKind.DjPrograms)
    {
        FileType = fileType;
        var tab = new MediaItemsTabViewModel(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => (await GetPlaylistsAsync(CancellationToken.None)).Cast<IxmeRenModelBase>());
        tab.Service = ServiceInfo;
        Tabs.Add(tab);
    }

    /// <summary>
    /// The program's file as the file dialog offers it.
    /// </summary>
    public IxmeRenFileType FileType { get; }

    /// <summary>
    /// The file that playlists are written to; when it is not set, the file dialog asks.
    /// </summary>
    public string FilePath { get; set; }

    /// <summary>
    /// Whether a playlist that the file holds under the same name is replaced (Merge) rather than added to
    /// (Transfer); null until a transfer type is chosen, when the setting ReplaceOldTracksOrTrackMarkers decides.
    /// </summary>
    public bool? ReplaceExisting { get; set; }

    /// <summary>
    /// True for formats whose file holds one playlist.
    /// </summary>
    protected virtual bool IsOnePlaylistPerFile => false;

    public override bool CanCreatePlaylist => true;

    /// <summary>
    /// The SelectTransferDjType page: Transfer or Merge, the setting's choice selected. A new transfer picks its
    /// file again.
    /// </summary>
    public override async Task<bool> PrepareDestinationAsync()
    {
        var page = new SelectTransferDjTypeViewModel { Description = Name, IconClass = Icon };
        var transfer = new DjTransferType
        {
            Title = Text("Resources.Transfer"), Description = Text("Localization.HowTransferDjLibraryHelpTransferMethod"),
            IconClass = "DjTransferTypeTransfer"
        };
        var merge = new DjTransferType
        {
            Title = Text("Resources.Merge"), Description = Text("Localization.HowTransferDjLibraryHelpMergeMethod"),
            IconClass = "DjTransferTypeMerge", ReplacesExisting = true
        };
        page.Items.Add(transfer);
        page.Items.Add(merge);
        page.SelectedItem = await IsReplacingAsync() ? merge : transfer;
        var type = await page.ChooseAsync("SelectTransferDjType");
        if (type == null)
        {
            return false;
        }

        ReplaceExisting = type.ReplacesExisting;
        _pickedPath = null;
        _playlistFiles.Clear();
        return true;
    }

    /// <summary>
    /// Writes an empty playlist into the file (a new file, or the one that exists).
    /// </summary>
    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description,
        CancellationToken token)
    {
        var path = await GetPathAsync(title);
        await WritePlaylistAsync(path, title, await IsReplacingAsync());
        _playlistFiles[path] = title;
        return new IxmeRenPlayList { Id = path + "|" + title, Title = title, Description = description, Url = path };
    }

    /// <summary>
    /// Adds the tracks that are files to the playlist in its file; the others are left out, and when none is a
    /// file it throws.
    /// </summary>
    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var files = tracks.Select(x => (Track: x, Path: LocalPath(x))).Where(x => x.Path != null).ToList();
        if (files.Count == 0)
        {
            if (tracks.Count == 0)
            {
                return;
            }

            throw new InvalidOperationException(
                $"None of the tracks is a file on this computer, and {Name} holds files only.");
        }

        await AddTracksAsync(playlist.Url, playlist.Title, files);
        foreach (var (track, _) in files)
        {
            playlist.AllTracks.Add(track);
        }
    }

    /// <summary>
    /// The playlists of the file written to (FilePath, else the one picked last); none before there is one.
    /// </summary>
    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        var path = FilePath ?? _pickedPath;
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return Enumerable.Empty<IxmeRenPlayList>();
        }

        return (await ReadPlaylistsAsync(path))
            .Select(x => new IxmeRenPlayList { Id = path + "|" + x, Title = x, Url = path, IsTracksCountHidden = true })
            .ToList();
    }

    /// <summary>
    /// Asks for the file to write to: a new or existing file in the save dialog (formats that write into an
    /// existing library ask for it to open).
    /// </summary>
    protected virtual Task<string> PickFileAsync(string title) =>
        FilesProvider.SelectSaveFilePath(title, new[] { FileType });

    /// <summary>
    /// Writes an empty playlist into the file: a new file when there is none, else into the file, replacing its
    /// playlist of the same name when replace is true (where the format can).
    /// </summary>
    protected abstract Task WritePlaylistAsync(string path, string title, bool replace);

    /// <summary>
    /// Adds the tracks (with their files) to the playlist of the title in the file.
    /// </summary>
    protected abstract Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks);

    /// <summary>
    /// The titles of the playlists that the file holds.
    /// </summary>
    protected abstract Task<IEnumerable<string>> ReadPlaylistsAsync(string path);

    /// <summary>
    /// The track's file: its location (a path or a file:// address, as file readers keep it) when that file exists;
    /// else null.
    /// </summary>
    protected static string LocalPath(IxmeRenTrack track)
    {
        var location = track.Url;
        if (string.IsNullOrWhiteSpace(location))
        {
            return null;
        }

        if (Uri.TryCreate(location, UriKind.Absolute, out var uri))
        {
            if (!uri.IsFile)
            {
                return null;
            }

            if (uri.IsUnc && uri.Host == "localhost")
            {
                // A DJ program's address of a file on this computer, not a share: "file://localhost/C:/Music/a.mp3",
                // "file://localhost//home/me/a.mp3".
                var path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
                location = path.Length > 1 && path[1] == ':' ? path : "/" + path;
            }
            else
            {
                location = uri.LocalPath;
            }
        }

        return File.Exists(location) ? Path.GetFullPath(location) : null;
    }

    private async Task<bool> IsReplacingAsync() =>
        ReplaceExisting ?? await SectionSettings.IsOnAsync(SettingsOptionType.ReplaceOldTracksOrTrackMarkers);

    private async Task<string> GetPathAsync(string title)
    {
        var path = FilePath;
        if (string.IsNullOrEmpty(path))
        {
            path = _pickedPath != null && await SectionSettings.IsOnAsync(SettingsOptionType.AllMediaToSingleDjFile)
                ? _pickedPath
                : await PickFileAsync(title);
            if (string.IsNullOrEmpty(path))
            {
                throw new OperationCanceledException($"No {FileType.Name} file was chosen.");
            }

            _pickedPath = path;
        }

        if (IsOnePlaylistPerFile && _playlistFiles.TryGetValue(path, out var written) && written != title)
        {
            var name = string.Concat(title.Split(Path.GetInvalidFileNameChars()));
            path = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, name + Path.GetExtension(path));
        }

        return path;
    }

    private static string Text(string key) => LocalizationProvider.Localization[key]?.ToString() ?? key;
}
