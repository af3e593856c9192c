using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The split-playlist dialog: how many playlists to make and how many songs each gets; the two
/// boxes are kept in step by the changed commands. A count must be larger than 0 and less than the
/// playlist's number of songs, else the warning shows and the split can't be confirmed.
/// </summary>
public class SplitViewModel : CommandDialogViewModelBase
{
    private readonly int _tracksCount;
    private string _playlistCount;
    private string _songsPerPlaylist;
    private string _errorMessage;
    private bool _isErrorVisible;
    private bool _isConfirmEnabled;

    public SplitViewModel(int tracksCount)
    {
        _tracksCount = tracksCount;
        PlaylistCountChangedCommand = ReactiveCommand.Create<object>(_ => OnPlaylistCountChanged());
        SongsCountChangedCommand = ReactiveCommand.Create<object>(_ => OnSongsCountChanged());
        PlaylistCount = "2";
        OnPlaylistCountChanged();
    }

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

    /// <summary>
    /// How many playlists the split makes (valid while the split can be confirmed).
    /// </summary>
    public int Count => int.TryParse(PlaylistCount, out var count) ? count : 0;

    /// <summary>
    /// The items in the playlists that the split makes: as many parts as <paramref name="count"/>, in order, whose
    /// sizes differ by one at most.
    /// </summary>
    public static IReadOnlyList<List<T>> Split<T>(IReadOnlyList<T> items, int count)
    {
        var parts = new List<List<T>>();
        var start = 0;
        for (var index = 0; index < count; index++)
        {
            var size = items.Count / count + (index < items.Count % count ? 1 : 0);
            parts.Add(items.Skip(start).Take(size).ToList());
            start += size;
        }

        return parts;
    }

    private void OnPlaylistCountChanged()
    {
        if (Validate(PlaylistCount, out var count))
        {
            SongsPerPlaylist = ((_tracksCount + count - 1) / count).ToString();
        }
    }

    private void OnSongsCountChanged()
    {
        if (Validate(SongsPerPlaylist, out var songs))
        {
            PlaylistCount = ((_tracksCount + songs - 1) / songs).ToString();
        }
    }

    private bool Validate(string text, out int value)
    {
        var isValid = int.TryParse(text?.Trim(), out value) && value > 0 && value < _tracksCount;
        ErrorMessage = isValid ? string.Empty : CommandsTexts.SplitSizeWarning;
        IsErrorVisible = !isValid;
        IsConfirmEnabled = isValid;
        return isValid;
    }
}
