using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Lib.TuneFind;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using static IxmeRen.ViewModels.Services.MusicServices.WebUrls.WebUrlConverters;

namespace IxmeRen.ViewModels.Services.MusicServices.WebUrls;

/// <summary>
/// One reader per web site whose part parses a page: each takes the pasted address, hands it to the
/// site's parser and gives what the page holds, as the views list it (a page's tracks as one playlist,
/// an album page as an album, a single-track page as a track). The catalogues that need no address
/// (radio stations, You42, HDtracks, Defected's releases, Soribada's charts) have a reader each
/// without one; a movie or show page gives its title's soundtrack. A page that the parser can't read throws: the parser's own error where it gives one,
/// else a <see cref="WrongUrlException"/> saying that the address is not a page of that site.
/// </summary>
public static class WebUrlReaders
{
    /// <summary>
    /// How many pages of Defected's release list the releases tab reads.
    /// </summary>
    private const int DefectedReleasePages = 1;

    public static Task<ImportedContent> BBCSounds(string url) =>
        Read("BBC Sounds", url, async () => (await Lib.BBCSoundsUrl.BBCSoundsParser.GetPlaylist(url)).ToContent());

    public static Task<ImportedContent> Reddit(string url) =>
        Read("Reddit", url, async () => (await Lib.RedditUrl.RedditParser.ParseReddit(url)).ToContent());

    public static Task<ImportedContent> XmPlaylist(string url) =>
        Read("XM playlist", url, async () => (await Lib.XmPlaylist.XmPlaylistParser.Parse(url)).ToContent());

    public static Task<ImportedContent> Genie(string url) =>
        Read("Genie", url, async () => (await Lib.Genie.Client.GetGeniePlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> TrtDinle(string url) =>
        Read("TRT Dinle", url, async () => (await Task.Run(() => Lib.Trtdinle.TrtdinleParser.Parse(url))).ToContent());

    public static Task<ImportedContent> Serato(string url) =>
        Read("Serato", url, async () => (await Lib.Serato.Client.GetDataAsync(url)).ToContent());

    public static Task<ImportedContent> Flo(string url) =>
        Read("FLO", url, async () => (await Lib.FloMusic.FloMusicApi.GetPlaylistByUrl(url)).ToContent());

    public static Task<ImportedContent> Grooveshark(string url) =>
        Read("Grooveshark", url, async () => (await Lib.Groovershark.Client.GetPlayList(url)).ToContent());

    public static Task<ImportedContent> Resso(string url) =>
        Read("Resso", url, async () => (await Lib.RessoUrl.RessoParser.GetPlaylist(url)).ToContent());

    public static Task<ImportedContent> Juno(string url) =>
        Read("Juno", url, async () => (await Lib.Juno.JunoParser.ParsePlaylists(url)).ToContent());

    public static Task<ImportedContent> ListenBrainz(string url) =>
        Read("ListenBrainz", url, async () => (await Lib.ListenBrainz.ListenBrainzParser.Parse(url)).ToContent());

    /// <summary>
    /// Ranking and album pages go through KuGou's API; any other page, which the API refuses, is read
    /// as a playlist page.
    /// </summary>
    public static Task<ImportedContent> KuGou(string url) => Read("KuGou", url, async () =>
    {
        try
        {
            return (await Lib.KuGou.KuGouApi.GetPlaylistByUrl(url)).ToContent();
        }
        catch (FailedToOpenUrlException)
        {
            return (await new Lib.KuGou.KuGouParser().SetUrlAsync(url)).ToContent();
        }
    });

    public static Task<ImportedContent> Defected(string url) =>
        Read("Defected", url, async () => (await new Lib.Defected.DefectedClient().GetAlbumByUrl(url)).ToContent());

    public static Task<ImportedContent> DefectedReleases() =>
        Read("Defected", null, async () => (await new Lib.Defected.DefectedClient().GetReleasedAlbums(DefectedReleasePages)).ToContent());

    public static Task<ImportedContent> Linkfire(string url) =>
        Read("Linkfire", url, async () => (await Lib.Linkfire.LinkfireParser.GetTrackByAddress(url)).ToContent());

    public static Task<ImportedContent> Bugs(string url) =>
        Read("Bugs", url, async () => (await Lib.BugsUrl.BugsParser.ParseAlbum(url)).ToContent());

    public static Task<ImportedContent> RaveDj(string url) =>
        Read("RaveDJ", url, async () => (await Lib.RaveDj.RaveDjClient.GetMix(new Uri(url))).ToContent());

    public static Task<ImportedContent> Mixcloud(string url) =>
        Read("Mixcloud", url, async () => (await Lib.MixCloudUrl.MixCloudUrlClient.GetPlaylistByUrl(url)).ToContent());

    /// <summary>
    /// The page gives only the album's name (its og:title).
    /// </summary>
    public static Task<ImportedContent> PopMusic(string url) =>
        Read("PopMusic", url, async () => Content(albums: [Album(await Lib.PopMusic.PopMusicParser.GetAlbumNameByUrlAsync(url), null, null)]));

    public static Task<ImportedContent> Discogs(string url) =>
        Read("Discogs", url, async () => (await Lib.DiscogsUrl.DiscogsParser.ParseAlbum(url)).ToContent());

    public static Task<ImportedContent> TuneFind(string url) =>
        Read("TuneFind", url, async () => (await TuneFindParser.GetTuneFindPlaylistAsync(url)).ToContent());

    /// <summary>
    /// BeatSource's page reader sends the token of a signed-in account, so the reader signs in with
    /// the account's user name and password first.
    /// </summary>
    public static Task<ImportedContent> BeatSource(string url, string userName, string password) => Read("BeatSource", url, async () =>
    {
        var parser = new Lib.BeatSource.UrlParser.UrlParser();
        await parser.LoginAsync(userName, password);
        return (await parser.ParseAsync(url, new Lib.BeatSource.Model.Playlist())).ToContent();
    });

    public static Task<ImportedContent> MusicFinland(string url) =>
        Read("Music Finland", url, async () => (await new Lib.MusicFinland.Client().Get(url)).ToContent());

    public static Task<ImportedContent> Melon(string url) =>
        Read("Melon", url, async () => (await Lib.Melon.Client.GetPlayList(url)).ToContent());

    public static Task<ImportedContent> Time(string url) =>
        Read("Time", url, async () => (await Lib.Time.TimeServiceParser.ParsePageAsync(url)).ToContent());

    public static Task<ImportedContent> Subreddit(string url) =>
        Read("Subreddit", url, async () => (await Task.Run(() => Lib.Subreddit.SubredditParser.GetSubredditAsync(url))).ToContent());

    /// <summary>
    /// A TikTok chart's paged JSON: the address ends where the start offset goes (e.g. "...?start=").
    /// </summary>
    public static Task<ImportedContent> TikTok(string url) =>
        Read("TikTok", url, async () => (await new Lib.TikTok.Client().LoadTikTok(url)).ToContent());

    public static Task<ImportedContent> BBCRadio(string url) =>
        Read("BBC Radio", url, async () => (await Lib.BBCRadio.BBCRadioParser.GetPlaylistByUrl(url)).ToContent());

    public static Task<ImportedContent> Hmv(string url) =>
        Read("HMV", url, async () => (await Lib.HmvStore.HmvStoreParser.ParseAlbum(url)).ToContent());

    public static Task<ImportedContent> NTSRadio(string url) =>
        Read("NTS Radio", url, async () => (await new Lib.NTSRadio.NTSRadio().Get(url)).ToContent());

    public static Task<ImportedContent> Bilibili(string url) =>
        Read("Bilibili", url, async () => (await Lib.Bilibili.BilibiliParser.ParseAsync(url)).ToContent());

    public static Task<ImportedContent> SheetMusicPlus(string url) =>
        Read("Sheet Music Plus", url, async () => (await new Lib.SheetMusicPlus.Client().Get(url)).ToContent());

    public static Task<ImportedContent> AccuRadio(string url) =>
        Read("AccuRadio", url, async () => (await Lib.AccuRadioUrl.AccuRadioParser.GetPlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> Topsify(string url) =>
        Read("Topsify", url, async () => (await Lib.Topsify.TopsifyParser.GetPlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> JunoDownload(string url) =>
        Read("Juno Download", url, async () => (await Task.Run(() => Lib.JunoDownload.JunoDownloadParser.Parse(url))).ToContent());

    public static Task<ImportedContent> NaverVibe(string url) =>
        Read("Naver VIBE", url, async () => (await Lib.NaverVibeUrl.NaverVibeParser.ParsePlaylist(url)).ToContent());

    public static Task<ImportedContent> Merchbar(string url) =>
        Read("Merchbar", url, async () => (await Lib.MerchbarUrl.MerchbarParser.GetAlbum(url)).ToContent());

    public static Task<ImportedContent> Soribada(string url) =>
        Read("Soribada", url, async () => (await Lib.SoribadaUrl.SoribadaParser.GetPlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> SoribadaRealtimeChart() => SoribadaChart(Lib.SoribadaUrl.Enums.ChartType.Realtime);

    public static Task<ImportedContent> SoribadaDailyChart() => SoribadaChart(Lib.SoribadaUrl.Enums.ChartType.Daily);

    public static Task<ImportedContent> SoribadaWeeklyChart() => SoribadaChart(Lib.SoribadaUrl.Enums.ChartType.Weekly);

    public static Task<ImportedContent> SoribadaMonthlyChart() => SoribadaChart(Lib.SoribadaUrl.Enums.ChartType.Monthly);

    private static Task<ImportedContent> SoribadaChart(Lib.SoribadaUrl.Enums.ChartType chartType) =>
        Read("Soribada", null, async () => (await Lib.SoribadaUrl.SoribadaParser.GetChartPlaylistAsync(chartType)).ToContent());

    /// <summary>
    /// A chart page; each row's track is the first hit of a YouTube Music search for it.
    /// </summary>
    public static Task<ImportedContent> Billboard(string url) =>
        Read("Billboard", url, async () => (await Lib.BillboardUrl.BillboardParser.GetPlaylist(url)).ToContent());

    /// <summary>
    /// The part names every chart alike, so a page without chart rows is not a chart.
    /// </summary>
    public static Task<ImportedContent> TikTokWeekly(string url) => Read("TikTok weekly chart", url, async () =>
    {
        var chart = await new Lib.Charts.ChartsClient().LoadTikTokWeekly(url);
        return chart.AllTracks?.Any() == true ? chart.ToContent() : null;
    });

    public static Task<ImportedContent> HypeMachine(string url) =>
        Read("Hype Machine", url, async () => (await new Lib.HypeMachine.HypeMachinePlaylistLoader().LoadPage(url)).ToContent());

    public static Task<ImportedContent> Jpc(string url) => Read("jpc", url, async () =>
    {
        var parser = new Lib.Jpc.JpcParser();
        return await parser.SetUrlAsync(url) ? parser.GetPlaylist().ToContent() : null;
    });

    public static Task<ImportedContent> MusicBrainz(string url) =>
        Read("MusicBrainz", url, async () => (await new Lib.MusicBrainz.MusicBrainzClient().LoadPlaylist(url)).ToContent());

    public static Task<ImportedContent> SetlistFm(string url) =>
        Read("setlist.fm", url, async () => (await Lib.SetlistFmUrl.SetlistFmParser.GetPlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> Spinitron(string url) =>
        Read("Spinitron", url, async () => (await Lib.Spinitron.Endpoints.PlaylistEndpoint.GetPlaylistAsync(url)).ToContent());

    public static Task<ImportedContent> Target(string url) => Read("Target", url, async () =>
    {
        var parser = new Lib.Target.TargetParser();
        return await parser.SetUrlAsync(url) ? parser.GetAlbum().ToContent() : null;
    });

    /// <summary>
    /// The sound of a TikTok video, as one track.
    /// </summary>
    public static Task<ImportedContent> TikTokSound(string url) =>
        Read("TikTok", url, async () => (await Task.Run(() => Lib.TikTokUrl.TikTokUrlParser.GetTrackByUrl(url))).ToContent());

    public static Task<ImportedContent> VirtualDj(string url) => Read("VirtualDJ", url, async () =>
    {
        var parser = new Lib.VirtualDJUrl.VirtualDJParser();
        return await parser.SetUrlAsync(url) ? (await parser.GetPlaylists()).ToContent() : null;
    });

    public static Task<ImportedContent> You42TopAlbums() => Read("You42", null, async () =>
    {
        var client = new Lib.You42.You42Client();
        return await AlbumsWithTracks(await client.GetTopAlbums(), async x => x.ToAlbum(await client.GetAlbumTracks(x.Id.ToString())));
    });

    public static Task<ImportedContent> HDtracksNewReleases() =>
        HDtracks(x => x.GetNewReleasedAlbums());

    public static Task<ImportedContent> HDtracksBestSellers() =>
        HDtracks(x => x.GetBestSellersAlbums());

    public static Task<ImportedContent> HDtracksPreOrders() =>
        HDtracks(x => x.GetPreOrdersAlbums());

    private static Task<ImportedContent> HDtracks(Func<Lib.HDtracks.HDtracksClient, Task<List<Lib.HDtracks.Models.HDtracksAlbum>>> albums) =>
        Read("HDtracks", null, async () =>
        {
            var client = new Lib.HDtracks.HDtracksClient();
            return await AlbumsWithTracks(await albums(client), async x => x.ToAlbum(await client.GetAlbumTracks(x.Id)));
        });

    public static Task<ImportedContent> RadioStationsUs() => RadioStations(Lib.Radio.RadioClient.GetUsStations);
    public static Task<ImportedContent> RadioStationsUk() => RadioStations(Lib.Radio.RadioClient.GetUkStations);
    public static Task<ImportedContent> RadioStationsGermany() => RadioStations(Lib.Radio.RadioClient.GetGermanStations);
    public static Task<ImportedContent> RadioStationsUkraine() => RadioStations(Lib.Radio.RadioClient.GetUkraineStations);
    public static Task<ImportedContent> RadioStationsPoland() => RadioStations(Lib.Radio.RadioClient.GetPolandStations);
    public static Task<ImportedContent> RadioStationsNetherlands() => RadioStations(Lib.Radio.RadioClient.GetNetherlandsStations);
    public static Task<ImportedContent> RadioStationsAustralia() => RadioStations(Lib.Radio.RadioClient.GetAustraliaStations);
    public static Task<ImportedContent> RadioStationsBrazil() => RadioStations(Lib.Radio.RadioClient.GetBrazilStations);
    public static Task<ImportedContent> RadioStationsJapan() => RadioStations(Lib.Radio.RadioClient.GetJapanStations);
    public static Task<ImportedContent> RadioStationsChina() => RadioStations(Lib.Radio.RadioClient.GetChinaStations);
    public static Task<ImportedContent> RadioStationsIndia() => RadioStations(Lib.Radio.RadioClient.GetIndiaStations);

    private static Task<ImportedContent> RadioStations(Func<Task<List<Lib.Radio.Models.RadioStation>>> stations) =>
        Read("radio stations", null, async () => (await stations()).ToContent());

    #region Movie and TV pages

    // A movie or show page gives its title; the title's soundtrack is looked up on TuneFind.

    public static Task<ImportedContent> Hulu(string url) => Soundtrack("Hulu", url, new Lib.HuluUrl.HuluParser());

    public static Task<ImportedContent> Trakt(string url) => Soundtrack("Trakt", url, new Lib.Trakt.TraktParser());

    public static Task<ImportedContent> PrimeVideo(string url) => Soundtrack("Prime Video", url, new Lib.AmazonPrimeVideo.AmazonPrimeVideoParser());

    public static Task<ImportedContent> HBOMax(string url) => Soundtrack("HBO Max", url, new Lib.HBOMaxUrl.HBOMaxParser());

    public static Task<ImportedContent> Viki(string url) => Soundtrack("Viki", url, new Lib.VikiUrl.VikiParser());

    public static Task<ImportedContent> Netflix(string url) => Soundtrack("Netflix", url, new Lib.NetflixUrl.NetflixParser());

    public static Task<ImportedContent> AppleTV(string url) => Soundtrack("Apple TV", url, new Lib.AppleTV.AppleTVParser());

    public static Task<ImportedContent> IMDb(string url) => Soundtrack("IMDb", url, new Lib.IMDb.IMDbParser());

    public static Task<ImportedContent> DisneyPlus(string url) => Soundtrack("Disney+", url, new Lib.DisneyPlus.DisneyPlusParser());

    /// <summary>
    /// The soundtrack of a movie, show or game by its title (what the movies input page asks for), as
    /// TuneFind's search finds it.
    /// </summary>
    public static Task<ImportedContent> Soundtrack(string title) =>
        Read("TuneFind", null, async () => (await TuneFindParser.GetVideoPlaylistBySearchCriteria(title)).ToContent());

    private static Task<ImportedContent> Soundtrack(string site, string url, IMovieService movieService) => Read(site, url, async () =>
    {
        var title = (await movieService.GetMovieTitleByAddress(url))?.Trim();
        if (string.IsNullOrEmpty(title))
            return null;

        return (await TuneFindParser.GetVideoPlaylistBySearchCriteria(title)).ToContent();
    });

    #endregion

    /// <summary>
    /// Runs a reader. An exception that the parts throw themselves (the project's own exception types
    /// and plain <see cref="Exception"/>s with their message) and a page that could not be loaded
    /// keep their message; any other failure of parsing, and a page that gave no tracks and no named
    /// item, throw a <see cref="WrongUrlException"/> naming the site. Playlists and albums without a
    /// name take the address's.
    /// </summary>
    private static async Task<ImportedContent> Read(string site, string url, Func<Task<ImportedContent>> read)
    {
        ImportedContent content;
        try
        {
            content = await read();
        }
        catch (Exception e) when (!IsParsersOwn(e))
        {
            IxmeRen.Shared.Sentry.IxmeRenLogger.Logger.LogException(e, url ?? site);
            throw NotAPage(site, url);
        }

        if (content == null)
            throw NotAPage(site, url);

        var items = content.Playlists.Concat<IxmeRenWithTracksBase>(content.Albums).Concat(content.Artists).ToList();
        if (!content.AllTracks.Any() && !items.Concat<IxmeRenModelBase>(content.Tracks).Any(x => !string.IsNullOrWhiteSpace(x.Title)))
            throw NotAPage(site, url);

        foreach (var item in items)
        {
            if (string.IsNullOrWhiteSpace(item.Title))
                item.Title = url ?? site;
            if (string.IsNullOrEmpty(item.Url))
                item.Url = url ?? string.Empty;
            if (string.IsNullOrEmpty(item.Id))
                item.Id = item.Title;
        }

        return content;
    }

    private static bool IsParsersOwn(Exception e) =>
        e.GetType() == typeof(Exception) || e.GetType().Assembly == typeof(WebUrlReaders).Assembly
        || e is HttpRequestException or WebException or HtmlWebException or TaskCanceledException;

    private static WrongUrlException NotAPage(string site, string url) => url == null
        ? new WrongUrlException($"{site} gave nothing that could be read", url)
        : new WrongUrlException($"This address is not a {site} page", url);

    /// <summary>
    /// The albums of a catalogue with their tracks, read album by album; an album whose tracks fail
    /// is left out (and logged).
    /// </summary>
    private static async Task<ImportedContent> AlbumsWithTracks<T>(IEnumerable<T> albums, Func<T, Task<IxmeRenAlbum>> withTracks)
    {
        var handler = new IxmeRen.Shared.Tasks.TasksHandler(e => IxmeRen.Shared.Sentry.IxmeRenLogger.Logger.LogException(e));
        return Content(albums: (await handler.HandleTasks(albums.Select(withTracks))).ToList());
    }
}
