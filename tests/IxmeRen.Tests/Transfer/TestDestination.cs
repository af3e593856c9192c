/*
 * Stands in for a destination service: searches look through an in-memory library by the words of
 * a title, and playlists are created and filled in a list that the tests read afterwards. Song
 * builds tracks both for this library and for the source playlists the tests transfer.
 */
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.Tests.Transfer;

/// <summary>
/// A destination for the transfer's tests: a library of tracks searched by the words of a track's title, and
/// playlists made and filled in memory.
/// </summary>
internal sealed class TestDestination : SectionViewModelBase
{
    public TestDestination(params IxmeRenTrack[] library) : base("Test server")
    {
        Library.AddRange(library);
    }

    public List<IxmeRenTrack> Library { get; } = new();

    public List<IxmeRenPlayList> Playlists { get; } = new();

    public override bool CanSearch => true;

    public override bool CanCreatePlaylist => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token)
    {
        // Only words longer than three letters count, so a title made only of short words, such as
        // "Sun", gives no words and finds nothing. For "Zzyzx Unknown Song", none of its three
        // words occurs in the library the tests give, so that title finds nothing.
        var words = track.Title.Split(' ', StringSplitOptions.RemoveEmptyEntries).Where(x => x.Length > 3).ToList();
        return Task.FromResult<IReadOnlyList<IxmeRenTrack>>(Library
            .Where(x => words.Any(w => x.Title.Contains(w, StringComparison.OrdinalIgnoreCase))).ToList());
    }

    public override Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        // Ids run p0, p1 and so on, taken from the count before the add, so each created playlist
        // gets its own id.
        var playlist = new IxmeRenPlayList { Id = "p" + Playlists.Count, Title = title, Description = description };
        Playlists.Add(playlist);
        return Task.FromResult(playlist);
    }

    public override Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks, CancellationToken token)
    {
        foreach (var track in tracks)
        {
            // Tracks go to the stored playlist with the same id, not to the object passed in.
            // Single throws if that id was never returned by CreatePlaylistAsync.
            Playlists.Single(x => x.Id == playlist.Id).AllTracks.Add(track);
        }

        return Task.CompletedTask;
    }

    public override Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
        Task.FromResult<IEnumerable<IxmeRenPlayList>>(Playlists);

    public static IxmeRenTrack Song(string id, string title, string artist, string album = "", string duration = "") =>
        new() { Id = id, Title = title, Artist = artist, Album = album, Duration = duration };
}
