/*
 * Runs whole transfers through the main view model the builder makes, with TestDestination as the
 * only target, then checks what arrives there, the result and history views, and the tracker file.
 * StartAsync builds a fresh main view model and offers the destination. TransferAsync hands one
 * playlist from the first section to the transfer and awaits the destination's selection. Each
 * test gets its own temp program folder, so the tracker and history it reads back are only what
 * that test wrote.
 */
using System.Reactive;
using System.Reactive.Linq;
using IxmeRen.Abstractions;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using ReactiveUI;
using Xunit;
using static IxmeRen.Tests.Transfer.TestDestination;

namespace IxmeRen.Tests.Transfer;

/// <summary>
/// The transfer as the program joins it: the main view model built as at the start, the selection handed to the
/// transfer, the destination picked on TransferToPage's view model. No window opens here (there is no main view):
/// the transfer takes a new playlist per item, and the trial's notice is left out while its limit holds (the tests
/// run without a licence). The program's folder is a temp folder.
/// </summary>
public class TransferTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-transfer").FullName;
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the folder in use before
    /// the test swapped in its temp one. Dispose puts it back.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public TransferTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// Library ids run from 1 to 5. The first four titles match the first four songs of RoadTrip,
    /// whose ids a to e differ so that the assertions show which side a track came from.
    /// </summary>
    private static TestDestination Server() => new(
        Song("1", "Bohemian Rhapsody", "Queen", "A Night at the Opera", "5:55"),
        Song("2", "Hotel California", "Eagles", "Hotel California", "6:30"),
        Song("3", "Smells Like Teen Spirit", "Nirvana", "Nevermind", "5:01"),
        Song("4", "Imagine", "John Lennon", "Imagine", "3:03"),
        Song("5", "Hello", "Adele", "25", "4:55"));

    /// <summary>
    /// The fifth song's title shares no word longer than three letters with any library title, so
    /// it is the one track the search cannot find.
    /// </summary>
    private static IxmeRenPlayList RoadTrip() => Playlist("Road trip",
        Song("a", "Bohemian Rhapsody", "Queen", "A Night at the Opera", "5:55"),
        Song("b", "Hotel California", "Eagles", "Hotel California", "6:30"),
        Song("c", "Smells Like Teen Spirit", "Nirvana", "Nevermind", "5:01"),
        Song("d", "Imagine", "John Lennon", "Imagine", "3:03"),
        Song("e", "Zzyzx Unknown Song", "Nobody Band", "Nothing", "2:00"));

    /// <summary>
    /// The title doubles as the id, so two playlists with the same title share an id.
    /// </summary>
    private static IxmeRenPlayList Playlist(string title, params IxmeRenTrack[] tracks) =>
        new() { Id = title, Title = title, AllTracks = new(tracks) };

    /// <summary>
    /// The program's start: the main view model as the builder makes it, the destination offered on TransferToPage.
    /// </summary>
    private static async Task<MainViewModel> StartAsync(SectionViewModelBase destination)
    {
        var main = await new MainViewModelBuilder().BuildMainViewModel();
        main.TransferToVM.SetGroups(new[] { new ServicesGroup("Media servers", new[] { destination }) });
        return main;
    }

    private static async Task TransferAsync(MainViewModel main, SectionViewModelBase destination, IxmeRenPlayList playlist)
    {
        main.TransferVm.ChooseDestination(main.Sections.First(), new[] { playlist });
        // The tests assert on the written playlists right after this await.
        await main.TransferToVM.SelectServiceCommand.Execute(destination);
    }

    [Fact]
    public async Task APlaylistIsSearchedAtTheDestinationAndItsFoundTracksFillANewPlaylistThere()
    {
        var destination = Server();
        var main = await StartAsync(destination);

        await TransferAsync(main, destination, RoadTrip());

        var written = Assert.Single(destination.Playlists);
        Assert.Equal("Road trip", written.Title);
        Assert.Equal(new[] { "1", "2", "3", "4" }, written.AllTracks.Select(x => x.Id));
        Assert.Equal(TaskState.Complete, Assert.Single(main.TaskQItems).State);
        Assert.False(main.IsBusy);
        Assert.Equal(4, Assert.Single(main.ResultVM.ResultSegments).Tracks.Count);
        // The second status filter leaves only the track that was not found.
        main.ResultVM.SelectStatusFilterCommand.Execute(main.ResultVM.StatusFilterItems[1]);
        Assert.Equal("Zzyzx Unknown Song", Assert.Single(Assert.Single(main.ResultVM.ResultSegments).Tracks).Title);
        // The tracker is read back from the temp folder. It counts one transfer and four tracks
        // under "Test server", the name TestDestination passes to its base.
        var tracker = DataReadWriter.Load<Tracker>(Paths.TransferTracker);
        Assert.Equal((1, 4), (tracker.TransfersCount, tracker.TracksByService["Test server"]));
    }

    [Fact]
    public void AMatchIsGradedByHowCloseItsTitleArtistAndAlbumAre()
    {
        TrackMatchResult Match(IxmeRenTrack found)
        {
            // Every case grades a different found track against this one source song, with 80
            // passed to Grade.
            var match = new TrackMatchResult(Song("", "Bohemian Rhapsody", "Queen", "A Night at the Opera", "5:55")) { FoundTrack = found };
            match.Grade(80);
            return match;
        }

        var same = Match(Song("", "Bohemian Rhapsody", "Queen", "A Night at the Opera", "5:55"));
        // This match differs only in the album and by one second of duration. The album grade
        // drops to Bad, while the overall grade stays Good and the duration grade Excellent.
        var otherAlbum = Match(Song("", "Bohemian Rhapsody", "Queen", "Greatest Hits", "5:56"));
        // One letter is missing from the title, which lowers the overall grade to Normal. Such a
        // match passes a Normal filter but not a Good one.
        var misspelt = Match(Song("", "Bohemian Rapsody", "Queen", "A Night at the Opera", "5:55"));
        var far = Match(Song("", "Hello", "Adele", "25", "4:55"));

        Assert.Equal(SearchResultGradeCategory.Excellent, same.GlobalCategory);
        Assert.Equal((SearchResultGradeCategory.Good, SearchResultGradeCategory.Bad, SearchResultGradeCategory.Excellent),
            (otherAlbum.GlobalCategory, otherAlbum.AlbumGradeCategory, otherAlbum.DurationGradeCategory));
        Assert.Equal((SearchResultGradeCategory.Normal, SearchResultGradeCategory.Good),
            (misspelt.GlobalCategory, misspelt.SearchResultGradeCategory));
        Assert.Equal((SearchResultGradeCategory.Bad, SearchResultGradeCategory.Bad), (far.GlobalCategory, far.ArtistGradeCategory));
        Assert.True(misspelt.IsAccepted(SearchResultFilterCategory.Normal));
        Assert.False(misspelt.IsAccepted(SearchResultFilterCategory.Good));
        Assert.False(far.IsAccepted(SearchResultFilterCategory.Normal));
    }

    [Fact]
    public async Task TheHistoryIsReadAgainAtTheStartAndItsMissedSongsAreTransferredAgain()
    {
        var destination = Server();
        await TransferAsync(await StartAsync(destination), destination, RoadTrip());

        // A second main view model over the same temp folder reads back the history the first
        // transfer wrote: one row with four tracks uploaded and one not found.
        var restarted = await StartAsync(destination);
        var history = restarted.ResultVM.ResultHistoryVm;
        var row = Assert.Single(history.ResultHistoryItems);
        Assert.Equal(("Road trip", 4, 1), (row.Name, row.Uploaded, row.NotFound));
        // Only from here on can the search find the missed song, as id 6.
        destination.Library.Add(Song("6", "Zzyzx Unknown Song", "Nobody Band", "Nothing", "2:00"));
        // The retry is picked by its text among the history's commands. The cast throws if the
        // command does not take a history row.
        var retry = (ReactiveCommand<ResultHistoryItem, Unit>)history.CommandViewModels
            .Single(x => x.CommandText == IxmeRen.ViewModels.Constants.Commands.RetryTransferForMissedSongs).Command;
        await retry.Execute(row);

        // The missed song joins the playlist the first transfer made, so the destination still
        // holds just one playlist.
        Assert.Equal(new[] { "1", "2", "3", "4", "6" }, Assert.Single(destination.Playlists).AllTracks.Select(x => x.Id));
        Assert.Equal(2, history.ResultHistoryItems.Count);
        // The retry adds a row of its own at index 0, with the one track it uploaded.
        Assert.Equal(1, history.ResultHistoryItems[0].Uploaded);
    }

    /// <summary>
    /// The tracks ticked in an open item (a tab of tracks, a chart, the global search) come as a playlist of that
    /// item's id and title.
    /// </summary>
    [Fact]
    public async Task OtherTracksTickedInTheSameItemAreTransferredAndTheSameTracksAgainAreNot()
    {
        var destination = Server();
        var main = await StartAsync(destination);

        // The second and third songs are the same track. The three transfers leave two playlists,
        // one per distinct track, so the repeat writes nothing.
        foreach (var song in new[] { Song("a", "Imagine", "John Lennon"), Song("b", "Hello", "Adele"), Song("b", "Hello", "Adele") })
        {
            await TransferAsync(main, destination, Playlist("Tracks", song));
        }

        Assert.Equal(new[] { "4", "5" }, destination.Playlists.Select(x => Assert.Single(x.AllTracks).Id));
    }

    [Fact]
    public async Task WithoutALicenceTheTransfersOfADayTakeTheTrialsTracksAndNoMore()
    {
        Assert.False(IxmeRenLogin.LicenseInfo.IsFullLicense);
        // The titles are zero-padded so that no title holds another: "Song1" would sit inside
        // "Song10". With padding, each search finds exactly one track.
        var songs = Enumerable.Range(1, 30).Select(i => Song($"{i}", $"Song{i:00}", "Band")).ToArray();
        var destination = new TestDestination(songs);
        var main = await StartAsync(destination);

        await TransferAsync(main, destination, Playlist("Morning", songs.Take(20).ToArray()));
        await TransferAsync(main, destination, Playlist("Evening", songs.Skip(20).ToArray()));

        // All twenty of the morning's tracks go through, but only five of the evening's ten. The
        // day's count stops at 20 + 5 = 25, as the tracker records.
        Assert.Equal(new[] { 20, 5 }, destination.Playlists.Select(x => x.AllTracks.Count));
        Assert.Equal(25, DataReadWriter.Load<Tracker>(Paths.TransferTracker).TrialDayTracksCount);
    }
}
