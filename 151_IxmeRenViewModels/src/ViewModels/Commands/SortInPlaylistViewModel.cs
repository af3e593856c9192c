using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.VMCommandModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The sort-in-playlist dialog: the playlist's tracks with the chosen order, and the command that
/// sorts them. The list shows the tracks in the order chosen.
/// </summary>
public class SortInPlaylistViewModel : CommandDialogViewModelBase
{
    private readonly IReadOnlyList<IxmeRenTrack> _tracks;

    public SortInPlaylistViewModel(TabViewModelBase tab, SortModel sortModel)
    {
        Tab = tab;
        SortModel = sortModel;
        _tracks = sortModel.Playlist.AllTracks.ToList();
        sortModel.WhenAnyValue(x => x.SelectedSortBy, x => x.SelectedSortDirection)
            .Subscribe(_ =>
            {
                var sorted = SortedTracks;
                sortModel.Playlist.AllTracks.Clear();
                foreach (var track in sorted)
                {
                    sortModel.Playlist.AllTracks.Add(track);
                }
            });
    }

    /// <summary>
    /// The tab the command was started from; its select-all hotkey works in the dialog.
    /// </summary>
    public TabViewModelBase Tab { get; }

    public SortModel SortModel { get; }

    public ICommand SortCommand { get; set; }

    /// <summary>
    /// The playlist's tracks in the order chosen: by position (as they are), title, album or artist, ignoring
    /// case, ascending or descending.
    /// </summary>
    public IReadOnlyList<IxmeRenTrack> SortedTracks
    {
        get
        {
            var ascending = SortModel.SelectedSortBy switch
            {
                SortByEnum.Title => _tracks.OrderBy(x => x.Title, StringComparer.OrdinalIgnoreCase),
                SortByEnum.Album => _tracks.OrderBy(x => x.Album, StringComparer.OrdinalIgnoreCase),
                SortByEnum.Artist => _tracks.OrderBy(x => x.Artist, StringComparer.OrdinalIgnoreCase),
                _ => _tracks.AsEnumerable()
            };
            var sorted = ascending.ToList();
            if (SortModel.SelectedSortDirection == SortDirectionEnum.Descending)
            {
                sorted.Reverse();
            }

            return sorted;
        }
    }
}
