using IxmeRen.Lib.Rekordbox;
using IxmeRen.Lib.Rekordbox.Helpers;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;
using Xunit;

namespace IxmeRen.Tests.MediaServers;

/// <summary>
/// DJ programs' files written through their sections, as a transfer writes a playlist, and read back by the parts
/// that read them.
/// </summary>
public sealed class DjSectionTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("dj").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    private IxmeRenTrack Track(string title, bool isFile = true)
    {
        var path = Path.Combine(_dir, title + ".mp3");
        if (isFile)
        {
            File.WriteAllText(path, "x");
        }

        return new IxmeRenTrack { Id = "7", Title = title, Artist = "Ann", Duration = "3:20", Url = path };
    }

    private static async Task Write(DjSectionViewModel section, string title, params IxmeRenTrack[] tracks)
    {
        var playlist = await section.CreatePlaylistAsync(title, string.Empty, CancellationToken.None);
        await section.AddTracksToPlaylistAsync(playlist, tracks, CancellationToken.None);
    }

    [Fact]
    public async Task A_rekordbox_file_takes_a_playlist_and_then_another_beside_it()
    {
        var section = new RekordboxSectionViewModel { FilePath = Path.Combine(_dir, "library.xml") };
        var alpha = Track("Alpha");

        await Write(section, "First", alpha, Track("Missing", isFile: false));
        // A track read from a rekordbox file has its address ("file://localhost/...") for a location.
        var beta = Track("Beta");
        beta.Url = RekordboxHelper.ConfigureTrackPath(beta.Url);
        await Write(section, "Second", beta, alpha);

        var collection = new RekordboxParser().GetCollection(section.FilePath);
        Assert.Equal(new[] { "Alpha", "Beta" }, collection.TracksCollection.Select(x => x.Title));
        var titles = collection.TracksCollection.ToDictionary(x => x.Id, x => x.Title);
        Assert.Equal(new[] { ("First", "Alpha"), ("Second", "Beta,Alpha") },
            collection.Playlists.Select(x => (x.Title, string.Join(",", x.TrackIds.Select(id => titles[id])))));
    }

    [Fact]
    public async Task A_serato_crate_keeps_its_tracks_paths_when_more_are_added()
    {
        var section = new SeratoSectionViewModel { FilePath = Path.Combine(_dir, "Mix.crate") };
        var alpha = Track("Alpha");
        var beta = Track("Beta");

        var playlist = await section.CreatePlaylistAsync("Mix", string.Empty, CancellationToken.None);
        await section.AddTracksToPlaylistAsync(playlist, new[] { alpha }, CancellationToken.None);
        await section.AddTracksToPlaylistAsync(playlist, new[] { beta }, CancellationToken.None);

        Assert.Equal(new[] { alpha.Url, beta.Url }, await SeratoSectionViewModel.ReadCrateAsync(section.FilePath));
    }
}
