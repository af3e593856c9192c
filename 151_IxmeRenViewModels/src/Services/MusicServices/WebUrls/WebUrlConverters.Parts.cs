/*
 * Maps each site parser's model onto the view models through the Track, Playlist, Album, Content
 * and Join builders of this partial class. Each ToContent is an extension method picked by the
 * model's type, so a reader only calls ToContent on what its parser returned. The two ToAlbum
 * methods differ: they take an album and its separately loaded tracks and give one IxmeRenAlbum,
 * which the caller gathers into Content. A null track list on a model becomes an empty track
 * collection, but a null model or a null extended list throws as soon as its members are read.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Services.MusicServices.WebUrls;

/// <summary>
/// The parts 088 to 141 and the catalogues (You42, HDtracks).
/// </summary>
internal static partial class WebUrlConverters
{
    /// <summary>
    /// A subreddit's posts, one a track (the post's title as the title).
    /// </summary>
    public static ImportedContent ToContent(this Lib.Subreddit.Models.SubredditModel subreddit) =>
        Content([Playlist(subreddit.Name, subreddit.Posts?.Select(x => Track(x, null)), subreddit.Image)]);

    /// <summary>
    /// Null entries are dropped before x.Title is read, which would otherwise throw; the playlist
    /// gets no title here, so Read later names it after the address.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.TikTok.Helpers.TrackInfo> tracks) =>
        Content([Playlist(null, tracks.Where(x => x != null).Select(x => Track(x.Title, x.Artist, id: x.Id)))]);

    /// <summary>
    /// An empty or null Name falls back to Title: Name "" and Title "Chart" give a playlist titled
    /// "Chart".
    /// </summary>
    public static ImportedContent ToContent(this Lib.BBCRadio.Models.BBCRadioPlaylist playlist) =>
        Content([Playlist(string.IsNullOrEmpty(playlist.Name) ? playlist.Title : playlist.Name,
            playlist.Songs?.Select(x => Track(x.Title, x.Artist, image: x.ImagePath)), playlist.ImageLink, playlist.Description)]);

    /// <summary>
    /// Each track keeps its own album and duration fields, not the album's title.
    /// </summary>
    public static ImportedContent ToContent(this Lib.HmvStore.Models.HmvAlbum album) =>
        Content(albums: [Album(album.Title, album.Artist, album.Tracks?.Select(x => Track(x.Title, x.Artist, x.Album, x.Duration)), album.Image)]);

    public static ImportedContent ToContent(this Lib.NTSRadio.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist)))]);

    /// <summary>
    /// Every parsed playlist becomes a separate playlist, and its Artist goes into the fifth
    /// argument, the owner.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.Bilibili.BilibiliPlaylist> playlists) =>
        Content(playlists.Select(p => Playlist(p.Title, p.AllTracks?.Select(x => Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageLink)),
            p.ImageLink, p.Description, p.Artist)));

    public static ImportedContent ToContent(this List<Lib.SheetMusicPlus.Model.Playlist> playlists) =>
        Content(playlists.Select(p => Playlist(p.Title, p.AllTracks?.Select(x => Track(x.Title, x.Artist)), p.ImageLink)));

    /// <summary>
    /// A track gets its image only when its Album is not null; otherwise the image stays an empty
    /// string.
    /// </summary>
    public static ImportedContent ToContent(this Lib.AccuRadioUrl.Models.Playlist playlist) =>
        Content([Playlist(playlist.PlaylistDetails?.Title, playlist.Tracks?.Select(x => Track(x.Title, x.Artist,
            duration: x.FormattedDuration, image: x.Album == null ? null : x.ImageLink)), playlist.PlaylistDetails?.ImageLink, playlist.PlaylistDetails?.Description)]);

    public static ImportedContent ToContent(this Lib.Topsify.Models.Playlist playlist) =>
        Content([Playlist(playlist.PlaylistInfo?.Title, playlist.Songs?.Select(x => Track(x.Title, x.Artist, duration: x.Duration)),
            playlist.PlaylistInfo?.ImageLink, playlist.PlaylistInfo?.Description)]);

    /// <summary>
    /// The playlist's Artist is passed by name as the owner, not as a track's artist.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.JunoDownload.JunoDownloadPlaylist> playlists) =>
        Content(playlists.Select(p => Playlist(p.Title, p.AllTracks?.Select(x => Track(x.Title, x.Artist, image: x.ImageLink)), p.ImageLink, owner: p.Artist)));

    /// <summary>
    /// Artist names are joined by Join, so ["A ", "", "B"] gives "A, B"; the chart has a
    /// description but no image.
    /// </summary>
    public static ImportedContent ToContent(this Lib.NaverVibeUrl.Models.NaverVibeChart chart) =>
        Content([Playlist(chart.Title, chart.Items?.Tracks?.Select(x => Track(x.TrackTitle, Join(x.Artists?.Select(a => a.ArtistName)),
            x.Album?.AlbumTitle, x.PlayTime, x.Album?.ImageUrl, x.TrackId.ToString())), description: chart.Description)]);

    /// <summary>
    /// Every track takes the album's title as its album, whatever the track model holds.
    /// </summary>
    public static ImportedContent ToContent(this Lib.MerchbarUrl.Models.MerchbarAlbum album) =>
        Content(albums: [Album(album.Title, album.Artist, album.Tracks?.Select(x => Track(x.Title, x.Artist, album.Title)), album.Image)]);

    /// <summary>
    /// Artists sit one level deeper here (Artists.Artist), and either level may be null, giving an
    /// empty artist.
    /// </summary>
    public static ImportedContent ToContent(this Lib.SoribadaUrl.Models.Playlist playlist) =>
        Content([Playlist(playlist.Name, playlist.Tracks?.Select(x => Track(x.Name, Join(x.Artists?.Artist?.Select(a => a.Name)), x.Album?.Name)),
            playlist.ImageUrl)]);

    /// <summary>
    /// A chart row is its YouTube Music hit, or the row's own title and artist where the search found none.
    /// </summary>
    public static ImportedContent ToContent(this Lib.BillboardUrl.Models.BillboardPlaylist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Where(x => x != null)
            .Select(x => Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageUrl, x.Id)), playlist.ImageLink)]);

    /// <summary>
    /// Positional arguments follow Track's order: title, artist, album, duration, image, id.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Charts.Models.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageLink, x.Id)),
            playlist.ImageLink, playlist.Description, playlist.Artist)]);

    /// <summary>
    /// Group is used as the artist; unlike the TikTok list, null songs are not filtered and would
    /// throw.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.HypeMachine.SongRecordSimple> songs) =>
        Content([Playlist(null, songs.Select(x => Track(x.Name, x.Group, image: x.Image)))]);

    /// <summary>
    /// Text goes in as the playlist's description.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Jpc.Model.Playlist playlist) =>
        Content([Playlist(playlist.Name, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist)), playlist.ImageLink, playlist.Text)]);

    public static ImportedContent ToContent(this Lib.MusicBrainz.Models.Playlist release) =>
        Content([Playlist(release.Title, release.AllTracks?.Select(x => Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageLink, x.Id)),
            release.ImageLink, release.Description, release.Artist)]);

    public static ImportedContent ToContent(this Lib.SetlistFmUrl.Models.Playlist setlist) =>
        Content([Playlist(setlist.Title, setlist.Tracks?.Select(x => Track(x.Title, x.Artist)))]);

    public static ImportedContent ToContent(this Lib.Spinitron.Model.Playlist playlist) =>
        Content([Playlist(playlist.Title, playlist.AllTracks?.Select(x => Track(x.Title, x.Artist)), playlist.ImageLink)]);

    /// <summary>
    /// Each track takes the album's Name as its album name.
    /// </summary>
    public static ImportedContent ToContent(this Lib.Target.Model.Album album) =>
        Content(albums: [Album(album.Name, album.Artist, album.AllTracks?.Select(x => Track(x.Title, x.Artist, album.Name)), album.ImageLink)]);

    /// <summary>
    /// A single sound becomes a loose track in Content's track list, with no playlist around it.
    /// </summary>
    public static ImportedContent ToContent(this Lib.TikTokUrl.Models.TikTokTrack track) =>
        Content(tracks: [Track(track.Title, track.Artist)]);

    /// <summary>
    /// Genre, year and the playlist's address are passed by name, so the other optional arguments
    /// stay empty.
    /// </summary>
    public static ImportedContent ToContent(this List<Lib.VirtualDJUrl.Model.Playlist> playlists) =>
        Content(playlists.Select(p => Playlist(p.Name, p.AllTracks?.Select(x => Track(x.Title, x.Artist, image: x.Image, genre: x.Genre, year: x.Year)),
            p.ImageLink, p.Description, url: p.Url)));

    /// <summary>
    /// A You42 album's subtitle names its artist.
    /// </summary>
    public static IxmeRenAlbum ToAlbum(this Lib.You42.Models.You42Album album, IEnumerable<Lib.You42.Models.You42Track> tracks) =>
        Album(album.Title, album.Subtitle, tracks?.Select(x => Track(x.Title, album.Subtitle, album.Title, x.DurationFriendly, x.Thumbnail, x.Id.ToString())),
            album.Thumbnail);

    /// <summary>
    /// A track's own Album wins over the album's Name; Duration in seconds goes through
    /// TimeConverter.GetTimeFromS, and the album gets no image, so its ImageUrl is empty.
    /// </summary>
    public static IxmeRenAlbum ToAlbum(this Lib.HDtracks.Models.HDtracksAlbum album, IEnumerable<Lib.HDtracks.Models.HDtracksTrack> tracks) =>
        Album(album.Name, Join(album.Artists), tracks?.Select(x => Track(x.Name, x.MainArtist, x.Album ?? album.Name,
            TimeConverter.GetTimeFromS(x.Duration), id: x.Id)));
}
