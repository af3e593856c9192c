/*
 * Holds the choices of the sort dialog for one playlist. The sort keys and directions on offer are
 * fixed, and the chosen ones raise change notifications. The choices start at Position and
 * Ascending.
 */
using System.Collections.Generic;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.VMCommandModels;

/// <summary>
/// What the sort-in-playlist dialog edits: the playlist, and what to sort its tracks by and in
/// which direction.
/// </summary>
public class SortModel : ReactiveObject
{
    private SortByEnum _selectedSortBy = SortByEnum.Position;
    private SortDirectionEnum _selectedSortDirection = SortDirectionEnum.Ascending;

    public SortModel(IxmeRenPlayList playlist)
    {
        Playlist = playlist;
    }

    public IxmeRenPlayList Playlist { get; }

    /// <summary>
    /// SelectedSortBy is not checked against this list, so any SortByEnum value can still be set
    /// through it.
    /// </summary>
    public IReadOnlyList<SortByEnum> SortByItems { get; } =
        new[] { SortByEnum.Position, SortByEnum.Title, SortByEnum.Album, SortByEnum.Artist };

    public IReadOnlyList<SortDirectionEnum> SortDirections { get; } =
        new[] { SortDirectionEnum.Ascending, SortDirectionEnum.Descending };

    public SortByEnum SelectedSortBy
    {
        get => _selectedSortBy;
        set => this.RaiseAndSetIfChanged(ref _selectedSortBy, value);
    }

    public SortDirectionEnum SelectedSortDirection
    {
        get => _selectedSortDirection;
        set => this.RaiseAndSetIfChanged(ref _selectedSortDirection, value);
    }
}
