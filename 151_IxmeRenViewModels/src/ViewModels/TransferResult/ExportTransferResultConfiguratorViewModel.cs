using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Writers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TransferResult;

/// <summary>
/// Picks the tracks of a transfer result that go into its export: a CSV file (062's writer, in the columns that
/// the CSV section reads back), which can be transferred again later. The window closes once
/// <see cref="IsExported"/> turns true.
/// </summary>
public class ExportTransferResultConfiguratorViewModel : ViewModelBase
{
    private const string Header = "Title,Artist,Album,Duration";
    private string _searchText = string.Empty;
    private bool _isExported;
    private string _statusMessage;

    public ExportTransferResultConfiguratorViewModel()
    {
        SearchWatermark = LocalizationProvider.Localization.Strings.SearchPlaceholder;
        ExportCommand = ReactiveCommand.CreateFromTask<string>(ExportAsync);
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            SetProperty(ref _searchText, value ?? string.Empty);
            foreach (var playlist in Playlists)
            {
                playlist.Filter(_searchText);
            }
        }
    }

    public string SearchWatermark { get; set; }

    public ObservableCollection<ExportPlaylistViewModel> Playlists { get; } = new();

    public bool IsExported
    {
        get => _isExported;
        set => SetProperty(ref _isExported, value);
    }

    /// <summary>
    /// Shown under the buttons when set, e.g. why the export failed.
    /// </summary>
    public string StatusMessage
    {
        get => _statusMessage;
        set => SetProperty(ref _statusMessage, value);
    }

    /// <summary>
    /// Writes the ticked tracks into the file at the path it takes, else at the one the save dialog asks for.
    /// </summary>
    public ICommand ExportCommand { get; set; }

    /// <summary>
    /// Offers these groups' tracks, all ticked.
    /// </summary>
    public void Load(IEnumerable<ResultSegmentViewModel> segments)
    {
        IsExported = false;
        StatusMessage = null;
        _searchText = string.Empty;
        this.RaisePropertyChanged(nameof(SearchText));
        Playlists.Clear();
        foreach (var segment in segments)
        {
            Playlists.Add(new ExportPlaylistViewModel(segment));
        }
    }

    private async Task ExportAsync(string path)
    {
        var tracks = Playlists.SelectMany(playlist => playlist.AllTracks.Where(x => x.IsSelected).Select(x => new TrackModel
        {
            Title = x.Title, Artist = x.Artist.Name, Album = x.Track?.Album, Duration = x.Track?.Duration,
            PlaylistTitle = playlist.Playlist.Title
        })).ToList();
        if (tracks.Count == 0)
        {
            StatusMessage = CommandsTexts.GetNoItemsSelectedMessage<Models.MusicItems.IxmeRenTrack>();
            return;
        }

        path ??= await FilesProvider.SelectSaveFilePath(Playlists.FirstOrDefault()?.Playlist.Title ?? "Tracks",
            new[] { new IxmeRenFileType("CSV", "csv") });
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        try
        {
            await File.WriteAllTextAsync(path, Header + Environment.NewLine);
            await new IxmeRenWriter(new[] { Header }).WriteInFile(path, tracks);
            StatusMessage = CommandsTexts.ExportSuccessfully;
            IsExported = true;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            StatusMessage = CommandsTexts.ExportError;
        }
    }
}
