using System.Windows.Input;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The split-playlist dialog: how many playlists to make and how many songs each gets; the two
/// boxes are kept in step by the changed commands.
/// </summary>
public class SplitViewModel : CommandDialogViewModelBase
{
    private string _playlistCount;
    private string _songsPerPlaylist;
    private string _errorMessage;
    private bool _isErrorVisible;
    private bool _isConfirmEnabled;

    public string PlaylistCount
    {
        get => _playlistCount;
        set => this.RaiseAndSetIfChanged(ref _playlistCount, value);
    }

    public string SongsPerPlaylist
    {
        get => _songsPerPlaylist;
        set => this.RaiseAndSetIfChanged(ref _songsPerPlaylist, value);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        set => this.RaiseAndSetIfChanged(ref _errorMessage, value);
    }

    public bool IsErrorVisible
    {
        get => _isErrorVisible;
        set => this.RaiseAndSetIfChanged(ref _isErrorVisible, value);
    }

    public bool IsConfirmEnabled
    {
        get => _isConfirmEnabled;
        set => this.RaiseAndSetIfChanged(ref _isConfirmEnabled, value);
    }

    /// <summary>
    /// Run on each key in the playlist-count box, with the key event.
    /// </summary>
    public ICommand PlaylistCountChangedCommand { get; set; }

    /// <summary>
    /// Run on each key in the songs-per-playlist box, with the key event.
    /// </summary>
    public ICommand SongsCountChangedCommand { get; set; }

    public ICommand ConfirmCommand { get; set; }
}
