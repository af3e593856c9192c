/*
 * Maps each site parser's result onto the view models through four builders, Track, Playlist,
 * Album and Content, that every ToContent and ToAlbum of this partial class calls. The builders
 * turn every missing string into an empty one and trim titles, artists and album names, while
 * Tracks and Join clean the lists they get, so converters can pass parser fields straight through.
 * Each converter is an extension method chosen by the parser model's type, and the Content it
 * returns is then checked and given fallback titles and addresses by WebUrlReaders.Read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Services.MusicServices.WebUrls;

/// <summary>
/// Turns what each web-page parser returns (the part's own models) into the models that the views
/// list. This file: the builders and the parts 004 to 079; WebUrlConverters.Parts.cs: the others.
/// </summary>
internal static partial class WebUrlConverters
{
    #region Builders

    /// <summary>
    /// Only title, artist and album are trimmed; the other strings are kept as given, with null
    /// becoming empty. For example, Track(" Song ", null) gives Title "Song" and Artist "".
    /// Duration is a ready string, so callers convert seconds first.
    /// </summary>
    internal static IxmeRenTrack Track(string title, string artist, string album = null, string duration = null,
        string image = null, string id = null, string url = null, string genre = null, string year = null) => new()
    {
        Title = title?.Trim() ?? string.Empty,
        Artist = artist?.Trim() ?? string.Empty,
        Album = album?.Trim() ?? string.Empty,
        Duration = duration ?? string.Empty,
        ImageUrl = image ?? string.Empty,
        Id = id ?? string.Empty,
        Url = url ?? string.Empty,
        Genre = genre ?? string.Empty,
        Year = year ?? string.Empty
    };

    /// <summary>
    /// The tracks go through Tracks, so a null list gives an empty collection and null tracks are
    /// dropped; a null title becomes empty and is filled in later by Read.
    /// </summary>
    internal static IxmeRenPlayList Playlist(string title, IEnumerable<IxmeRenTrack> tracks, string image = null,
        string description = null, string owner = null, string url = null) => new()
    {
        Title = title?.Trim() ?? string.Empty,
        AllTracks = Tracks(tracks),
        ImageUrl = image ?? string.Empty,
        Description = description ?? string.Empty,
        Owner = owner ?? string.Empty,
        Url = url ?? string.Empty
    };

    /// <summary>
    /// Same rules as Playlist; year is the album's own, separate from the year of each track.
    /// </summary>
    internal static IxmeRenAlbum Album(string title, string artist, IEnumerable<IxmeRenTrack> tracks, string image = null,
        string year = null, string url = null) => new()
    {
        Title = title?.Trim() ?? string.Empty,
        Artist = artist?.Trim() ?? string.Empty,
        AllTracks = Tracks(tracks),
        ImageUrl = image ?? string.Empty,
        Year = year ?? string.Empty,
        Url = url ?? string.Empty
    };

    /// <summary>
    /// Each argument may be null or left out and then adds nothing. The sequences are lazy Select
    /// queries, so the conversion lambdas run only when AddRange enumerates them, and an error in a
    /// model surfaces here.
    /// </summary>
    internal static ImportedContent Content(IEnumerable<IxmeRenPlayList> playlists = null, IEnumerable<IxmeRenAlbum> albums = null,
        IEnumerable<IxmeRenTrack> tracks = null)
    {
        var content = new ImportedContent();
        content.Playlists.AddRange(playlists ?? []);
        content.Albums.AddRange(albums ?? []);
        content.Tracks.AddRange(tracks ?? []);
        return content;
    }

    /// <summary>
    /// Copies into a new ObservableCollection and drops null entries: [t1, null, t2] gives two
    /// tracks; null gives an empty collection.
    /// </summary>
    private static ObservableCollection<IxmeRenTrack> Tracks(IEnumerable<IxmeRenTrack> tracks) =>
        new((tracks ?? []).Where(x => x != null));

    /// <summary>
    /// Drops null and blank names and trims the rest: [" A", null, " ", "B"] gives "A, B"; a null
    /// list gives "".
    /// </summary>
    private static string Join(IEnumerable<string> names) =>
        string.Join(", ", (names ?? []).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));

    #endregion

    public static ImportedContent ToContent(this Lib.BBCSoundsUrl.Models.BBCPlaylist playlist) =>
        Content([Playlist(playlist.Title, playlist.Tracks?.Select(x => Track(x.Title, x.Artist, id: x.Id)), playlist.Image)]);

    /// <summary>
    /// A thread: its comments, one a track (the comment's text as the title).
    /// </summary>
    public static ImportedContent ToContent(this Lib.RedditUrl.Models.RedditEntity thread) =>
        Content([Playlist(thread.Name, thread.Comments?.Select(x => Track(x.Title, null)), thread.Image, url: thread.Url)]);

    /// <summary>
    /// Songs without Details are skipped; FullArtistString is read only when the Artists list
    /// exists, otherwise the artist is empty.
    /// </summary>
    public static ImportedContent ToContent(this Lib.XmPlaylist.XmPlaylistPlaylist playlist) =>
        Content([Playlist(playlist.Title, playlist.Songs?.Where(x => x.Details != null)
            .Select(x => Track(x.Details.Title, x.Details.Artists == null ? null : x.Details.FullArtistString, id: x.Id)), owner: playlist.Creator)]);

    public static ImportedContent ToContent(this Lib.Genie.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.Tracks?.Select(x => Track(x.Title, x.Artist, x.Album, image: x.Image)))]);

    /// <summary>
    /// Every parsed playlist becomes a separate playlist, with title and artist only.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.Trtdinle.TrtdinlePlaylist> playlists) =>
        Content(playlists.Select(p => Playlist(p.Title, p.AllTracks?.Select(x => Track(x.Title, x.Artist)))));

    /// <summary>
    /// The page names each track "Artist - Title"; as the signed-in Serato client does, the artist is
    /// the text before the first hyphen and the title the rest.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Serato.Model.Playlist playlist) =>
        Content([Playlist(playlist.Name, playlist.Tracks?.Select(x => string.IsNullOrEmpty(x.TrackArtist) && x.TrackName?.Contains('-') == true
                ? Track(string.Join("-", x.TrackName.Split("-").Skip(1)), x.TrackName.Split("-")[0], duration: x.Tracktime, id: x.Id)
                : Track(x.TrackName, x.TrackArtist, duration: x.Tracktime, id: x.Id)),
            playlist.ImageLink, playlist.Description, url: playlist.Url)]);

    /// <summary>
    /// An album page gives an album; a chart or channel a playlist.
    /// </summary>
    public static ImportedContent ToContent(this Lib.FloMusic.Models.ItemWithTracks item)
    {
        // The representative artist's name wins; without it the artist list is joined. The query
        // is lazy and built once, and only the branch taken below enumerates it.
        var tracks = item.TrackList?.Select(x => Track(x.Name, x.RepresentationArtist?.Name ?? Join(x.ArtistList?.Select(a => a.Name)),
            x.Album?.Title, x.PlayTime, x.Album?.Image, x.Id.ToString(), x.Url, year: x.Year));
        // Only the Album subtype becomes an album, with ReleaseYmd as its year; any other item is
        // a playlist whose owner is the creator only for a Channel, else empty.
        return item is Lib.FloMusic.Models.Album album
            ? Content(albums: [Album(album.Title, album.RepresentationArtist?.Name, tracks, album.Image, album.ReleaseYmd, album.Url)])
            : Content([Playlist(item.Name, tracks, item.Image, item.Description, (item as Lib.FloMusic.Models.Channel)?.Creator?.Name, item.Url)]);
    }

    public static ImportedContent ToContent(this Lib.Groovershark.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.Tracks?.Select(x => Track(x.Title, x.Artist)))]);

    public static ImportedContent ToContent(this Lib.RessoUrl.Models.RessoPlaylist playlist) =>
        Content([Playlist(playlist.Title, playlist.Tracks?.Select(x => Track(x.Title, Join(x.Artists), x.Album, image: x.Image)), playlist.Image)]);

    /// <summary>
    /// Null albums are skipped, and each track takes its album's title as album name.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.Juno.Models.JunoAlbum> albums) =>
        Content(albums: albums.Where(x => x != null).Select(a => Album(a.Title, a.Artist,
            a.Tracks?.Select(x => Track(x.Title, x.Artist, a.Title, x.Duration, x.Image)), a.Image)));

    /// <summary>
    /// The song's Creator is its artist and Identifier its id; the playlist's Creator becomes the
    /// owner.
    /// </summary>
    public static ImportedContent ToContent(this Lib.ListenBrainz.ListenBrainzPlaylist playlist) =>
        Content([Playlist(playlist.Title, playlist.Songs?.Select(x => Track(x.Title, x.Creator, x.Album, id: x.Identifier)), owner: playlist.Creator)]);

    /// <summary>
    /// An album through KuGou's API gives an album; a ranking a playlist.
    /// </summary>
    public static ImportedContent ToContent(this Lib.KuGou.Models.ItemWithTracks item)
    {
        // Duration comes in seconds and goes through TimeConverter.GetTimeFromS; the track's Hash
        // serves as its id.
        var tracks = item.Tracks?.Select(x => Track(x.Title, x.Artist, x.AlbumName, TimeConverter.GetTimeFromS(x.Duration), x.ImageUrl, x.Hash));
        // A non-album item gets a title only when it is a Ranking; otherwise the title is null,
        // becomes empty and is replaced by Read.
        return item is Lib.KuGou.Models.Album album
            ? Content(albums: [Album(album.Albumname, album.Singername, tracks, album.ImageUrl, album.Publishtime, album.Url)])
            : Content([Playlist((item as Lib.KuGou.Models.Ranking)?.Rankname, tracks, item.ImageUrl, item.Intro, url: item.Url)]);
    }

    /// <summary>
    /// This is the page parser's playlist model (KuGou.Model), not the API's (KuGou.Models) handled
    /// above.
    /// </summary>
    public static ImportedContent ToContent(this Lib.KuGou.Model.Playlist playlist) =>
        Content([Playlist(playlist.Name, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist, duration: x.Duration)))]);

    /// <summary>
    /// Wraps the album in a one-element list so a single album and a release list share the same
    /// mapping below.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Defected.Models.DefectedAlbum album) => new List<Lib.Defected.Models.DefectedAlbum> { album }.ToContent();

    /// <summary>
    /// Defected names the label where other stores name the artist.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.Defected.Models.DefectedAlbum> albums) =>
        Content(albums: albums.Select(a => Album(a.Title, a.Label,
            a.Tracks?.Select(x => Track(x.Title, x.Label, a.Title, image: x.Image, url: x.Url)), a.Image, url: a.Url)));

    /// <summary>
    /// A single track, loose in Content; its artists are joined by Join.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Linkfire.Models.Track track) =>
        Content(tracks: [Track(track.Title, Join(track.Artists), image: track.ImageLink)]);

    /// <summary>
    /// Each station becomes a playlist of its tracks, titled by the station.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.Radio.Models.RadioStation> stations) =>
        Content(stations.Select(s => Playlist(s.Title, s.Tracks?.Select(x => Track(x.Title, x.Artist, id: x.Id)), s.ImageLink)));

    public static ImportedContent ToContent(this Lib.BugsUrl.Models.BugsUrlAlbum album) =>
        Content(albums: [Album(album.Title, album.Artist, album.Tracks?.Select(x => Track(x.Title, x.Artist, x.Album, image: x.Image, id: x.Id)), album.Image)]);

    /// <summary>
    /// The mix's Media entries are its tracks, and its Thumbnail is the playlist image.
    /// </summary>
    public static ImportedContent ToContent(this Lib.RaveDj.Models.RaveDjMix mix) =>
        Content([Playlist(mix.Title, mix.Media?.Select(x => Track(x.Title, x.Artist)), mix.Thumbnail)]);

    /// <summary>
    /// A Mixcloud playlist: its uploads (shows and mixes), each a track of its uploader.
    /// </summary>
    public static ImportedContent ToContent(this Lib.MixCloud.Models.PlaylistDetailsWithCloudcasts playlist) =>
        Content([Playlist(playlist.PlaylistDetailedResponse?.Name, playlist.Cloudcasts?.Select(x =>
                Track(x.Name, x.User?.Name, duration: TimeConverter.GetTimeFromS(x.AudioLength), id: x.Key, url: x.Url)),
            owner: playlist.PlaylistDetailedResponse?.Owner?.Name, url: playlist.PlaylistDetailedResponse?.Url)]);

    /// <summary>
    /// Each track takes the album title as its album name and keeps its own duration and image.
    /// </summary>
    public static ImportedContent ToContent(this Lib.DiscogsUrl.Models.DiscogsAlbum album) =>
        Content(albums: [Album(album.Title, album.Artist, album.Tracks?.Select(x => Track(x.Title, x.Artist, album.Title, x.Duration, x.Image)), album.Image)]);

    /// <summary>
    /// Null tracks are dropped before their names are read, and artist names are joined.
    /// </summary>
    public static ImportedContent ToContent(this Lib.TuneFind.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Where(x => x != null)
            .Select(x => Track(x.Name, Join(x.Artists?.Select(a => a.Name)), id: x.Id)), playlist.ImageLink, playlist.Description)]);

    /// <summary>
    /// ReleaseDate is passed as the track's year.
    /// </summary>
    public static ImportedContent ToContent(this Lib.BeatSource.Model.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist, duration: x.Duration,
            image: x.ImageLink, id: x.Id, genre: x.Genre, year: x.ReleaseDate)), playlist.ImageLink, playlist.Description)]);

    public static ImportedContent ToContent(this Lib.MusicFinland.Model.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageLink, x.Id)), playlist.ImageLink)]);

    public static ImportedContent ToContent(this Lib.Melon.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.Tracks?.Select(x => Track(x.Title, x.Artist, x.Album, image: x.ImageLink)))]);

    /// <summary>
    /// Author is the track's artist and Genre is passed by name.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Time.Models.Playlist playlist) =>
        Content([Playlist(playlist.PlaylistName, playlist.Songs?.Select(x => Track(x.Name, x.Author, x.Album, x.Duration, genre: x.Genre)), playlist.PlaylistImage)]);
}
