using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// One transfer: the items taken from the source, the destination, the playlists written to (the ones the user
/// picked there, else a new one per item), and what the search found for each track.
/// </summary>
public class TransferJob
{
    public TransferJob(string sourceName, IEnumerable<IxmeRenWithTracksBase> items, SectionViewModelBase destination)
    {
        SourceName = sourceName ?? string.Empty;
        Destination = destination;
        Items = items.Select(x => new TransferJobItem(x)).ToList();
    }

    public string SourceName { get; }

    public SectionViewModelBase Destination { get; }

    public IReadOnlyList<TransferJobItem> Items { get; }

    /// <summary>
    /// The destination's playlists that every item's tracks are added to; null while each item gets a new playlist.
    /// </summary>
    public IReadOnlyList<IxmeRenPlayList> TargetPlaylists { get; set; }

    /// <summary>
    /// True for a retry of a past transfer's missed tracks, which writes where that transfer wrote.
    /// </summary>
    public bool IsRetry { get; init; }

    /// <summary>
    /// How many more tracks the trial lets this transfer search; null with a full licence.
    /// </summary>
    public int? TrialTracksLeft { get; set; }

    /// <summary>
    /// The tracks that the trial's limit left out.
    /// </summary>
    public int TrialSkipped { get; set; }

    public TransferSearch Search { get; set; }

    public CancellationToken Token { get; set; }

    /// <summary>
    /// What was transferred where (the items and their tracks): a transfer of the same is not run twice.
    /// </summary>
    public string Key => SourceName + "|" + Destination?.Name + "|" +
                         string.Join(",", Items.Select(x => x.Source.Id + ":" + x.Source.Title + ":" +
                                                            string.Join("/", x.Source.AllTracks.Select(t => t.Artist + " - " + t.Title))));

    public IEnumerable<TrackMatchResult> Results => Items.SelectMany(x => x.Results);
}

/// <summary>
/// One item of a transfer (a playlist, album or artist): the title and description of the playlist made for it,
/// the match of each of its tracks, and where it was written.
/// </summary>
public class TransferJobItem
{
    public TransferJobItem(IxmeRenWithTracksBase source)
    {
        Source = source;
        Title = source.Title;
    }

    public IxmeRenWithTracksBase Source { get; }

    public string Title { get; set; }

    public string Description { get; set; } = string.Empty;

    public List<TrackMatchResult> Results { get; } = new();

    /// <summary>
    /// The found tracks that the destination didn't take.
    /// </summary>
    public List<TrackMatchResult> Failed { get; } = new();

    public IxmeRenPlayList Target { get; set; }
}
