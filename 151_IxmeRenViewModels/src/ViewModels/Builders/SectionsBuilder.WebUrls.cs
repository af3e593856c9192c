/*
 * Builds the web page sections in four stages. First, Site and Movie make the per-site sections,
 * attach an import command to each tab and record each site's reader and hosts in a shared list.
 * Next comes the Web URL section, whose reader and command look up that list by the pasted
 * address's host. Then the list's sections are added in registration order, and last the catalogue
 * sections, which take no address. Host lookup takes the first match in the list, so the order of
 * the Site and Movie calls decides which section gets an address that two sites' hosts both match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.Services.MusicServices.WebUrls;
using static IxmeRen.ViewModels.Services.MusicServices.WebUrls.WebUrlReaders;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// The web pages' sections: one per site whose part reads a pasted address (what is imported is kept in the
/// list that App loads for the site; a site with none keeps it until the program closes), the movie and show
/// sites, the catalogues that need no address, and the Web URL section, which hands a pasted address to the
/// site that its host names.
/// </summary>
public static partial class SectionsBuilder
{
    /// <summary>
    /// Ties a section to the reader that the Web URL section calls for it and to the host patterns
    /// that route an address to it. Each pattern is a bare host or a host with a path.
    /// </summary>
    private sealed record WebUrlSite(WebUrlSectionViewModel Section, Func<string, Task<ImportedContent>> Read, string[] Hosts);

    static partial void AddWebUrlSections(List<SectionViewModelBase> sections)
    {
        // These are local constants rather than variables because Site uses playlists as a default
        // parameter value, which must be a compile-time constant.
        const MediaItemKind playlists = MediaItemKind.Playlists, albums = MediaItemKind.Albums, tracks = MediaItemKind.Tracks;
        var sites = new List<WebUrlSite>();

        void Site(string name, Func<string, Task<ImportedContent>> read, string[] hosts, MediaItemKind kind = playlists, string list = null)
        {
            // Without a list path, the section is the unsaved kind and the kind argument goes
            // unused; with one, the single (kind, list) pair is its only category.
            var section = list == null ? new UnsavedWebUrlSectionViewModel(name, read) : new WebUrlSectionViewModel(name, read, (kind, list));
            // The command imports into this very section; ImportAnyAsync later routes unsaved
            // sections elsewhere.
            AddUrlImportCommand(section, new WebUrlImportCommand(name, section.ImportUrlAsync));
            sites.Add(new WebUrlSite(section, read, hosts));
        }

        // A movie or show section takes the page's address or a title (the movies input page's).
        void Movie(string name, Func<string, Task<ImportedContent>> read, string[] hosts, string list)
        {
            // Only absolute http or https addresses go to the site's reader; anything else, such
            // as a plain title or an ftp address, is searched as a soundtrack.
            Func<string, Task<ImportedContent>> readText = text => IsWebAddress(text) ? read(text) : Soundtrack(text);
            var section = new WebUrlSectionViewModel(name, ServicesGroupKind.Movies, readText, (playlists, list));
            // Movie sections sit in the Movies group and their command is flagged for movies; the
            // wrapped reader is also what the Web URL section calls.
            AddUrlImportCommand(section, new WebUrlImportCommand(name, section.ImportUrlAsync, movies: true));
            sites.Add(new WebUrlSite(section, readText, hosts));
        }

        Site("BBC Sounds URL", BBCSounds, ["bbc.co.uk/sounds/"], list: Paths.BBCPlaylists);
        // Reddit is registered before Subreddit, so an address such as
        // reddit.com/r/music/comments/x, which matches both host patterns, goes to Reddit.
        Site("Reddit", Reddit, ["reddit.com/comments/"], list: Paths.RedditPlaylists);
        Site("XM playlist", XmPlaylist, ["xmplaylist.com"]);
        Site("Genie", Genie, ["genie.co.kr"], list: Paths.GeniePlaylists);
        Site("TRT Dinle", TrtDinle, ["trtdinle.com"]);
        Site("Serato URL", Serato, ["serato.com"]);
        Site("FLO", Flo, ["music-flo.com"], list: Paths.FloMusicPlaylists);
        Site("Grooveshark", Grooveshark, ["groovesharks.org"], list: Paths.GroovesharkPlaylists);
        Site("Resso", Resso, ["resso.com"], list: Paths.RessoPlaylists);
        Site("Juno", Juno, ["juno.co.uk"], albums, Paths.JunoPlaylists);
        Site("ListenBrainz", ListenBrainz, ["listenbrainz.org"]);
        Site("KuGou", KuGou, ["kugou.com"], list: Paths.KuGouPlaylists);
        Site("Defected", Defected, ["defected.com"], albums, Paths.DefectedAlbums);
        Site("Linkfire", Linkfire, ["lnk.to"], tracks, Paths.LinkfirePlaylists);
        Site("Bugs", Bugs, ["bugs.co.kr"], albums, Paths.BugsPlaylists);
        Site("RaveDJ", RaveDj, ["rave.dj"]);
        Site("Mixcloud", Mixcloud, ["mixcloud.com"], list: Paths.MixCloudPlaylists);
        // An empty host array never matches, so this section is reached only through its own page,
        // never through the Web URL section.
        Site("PopMusic", PopMusic, [], albums, Paths.PopMusicAlbums);
        Site("Discogs URL", WebUrlReaders.Discogs, ["discogs.com"], albums, Paths.DiscogsAlbums);
        Site("Music Finland", MusicFinland, ["musicfinland.fi"], list: Paths.MusicFinlandPlaylists);
        Site("Melon", Melon, ["melon.com"], list: Paths.MelonPlaylists);
        Site("Time", Time, ["time.com"], list: Paths.TimePlaylists);
        Site("Subreddit", Subreddit, ["reddit.com/r/"], list: Paths.SubredditPlaylists);
        Site("TikTok chart", TikTok, []);
        Site("BBC Radio", BBCRadio, ["bbc.co.uk/programmes/"]);
        Site("HMV", Hmv, ["hmv.com"], albums, Paths.HmvStoreAlbums);
        Site("NTS Radio", NTSRadio, ["nts.live"], list: Paths.NTSRadioPlaylists);
        Site("Bilibili", Bilibili, ["bilibili.com"]);
        Site("Sheet Music Plus", SheetMusicPlus, ["sheetmusicplus.com"], list: Paths.SheetMusicPlusPlaylists);
        Site("AccuRadio", AccuRadio, ["accuradio.com"], list: Paths.AccuRadioPlaylists);
        Site("Topsify", Topsify, ["topsify.com"], list: Paths.TopsifyPlaylists);
        Site("Juno Download", JunoDownload, ["junodownload.com"]);
        Site("Naver VIBE", NaverVibe, ["vibe.naver.com"], list: Paths.NaverVibePlaylists);
        Site("Merchbar", Merchbar, ["merchbar.com"], albums, Paths.MerchbarAlbums);
        Site("Soribada", Soribada, ["soribada.com"], list: Paths.SoribadaPlaylists);
        Site("Billboard", Billboard, ["billboard.com"], list: Paths.BillBoardPlaylists);
        Site("TikTok weekly chart", TikTokWeekly, []);
        Site("Hype Machine", HypeMachine, ["hypem.com"]);
        Site("jpc", Jpc, ["jpc.de"], list: Paths.JpcPlaylists);
        Site("MusicBrainz", MusicBrainz, ["musicbrainz.org"], list: Paths.MusicBrainzPlaylists);
        Site("setlist.fm", SetlistFm, ["setlist.fm"], list: Paths.SetlistFmPlaylists);
        Site("Spinitron", Spinitron, ["spinitron.com"], list: Paths.SpinitronPlaylists);
        Site("Target", Target, ["target.com"], albums, Paths.TargetPlaylists);
        Site("TikTok", TikTokSound, ["tiktok.com"], tracks, Paths.TikTokTracks);
        Site("VirtualDJ URL", VirtualDj, ["virtualdj.com"], list: Paths.VirtualDJUrlPlaylists);

        // BeatSource has its own section type and reader; it is registered after the plain sites
        // and before the movie sites.
        var beatSource = new BeatSourceUrlSectionViewModel();
        AddUrlImportCommand(beatSource, new WebUrlImportCommand(beatSource.Name, beatSource.ImportUrlAsync));
        sites.Add(new WebUrlSite(beatSource, beatSource.ReadPageAsync, ["beatsource.com"]));

        Movie("TuneFind URL", TuneFind, ["tunefind.com"], Paths.TuneFindPlaylists);
        Movie("Hulu", Hulu, ["hulu.com"], Paths.HuluPlaylists);
        Movie("Trakt", Trakt, ["trakt.tv"], Paths.TraktPlaylists);
        Movie("Prime Video", PrimeVideo, ["primevideo.com"], Paths.AmazonPrimeVideoPlaylists);
        // IsOnHost needs a dot before a subdomain match, so max.com does not match hbomax.com and
        // the second host is listed separately.
        Movie("HBO Max", HBOMax, ["max.com", "hbomax.com"], Paths.HBOMaxPlaylists);
        Movie("Viki", Viki, ["viki.com"], Paths.VikiPlaylists);
        Movie("Netflix", Netflix, ["netflix.com"], Paths.NetflixPlaylists);
        Movie("Apple TV", AppleTV, ["tv.apple.com"], Paths.AppleTVPlaylists);
        Movie("IMDb", IMDb, ["imdb.com"], Paths.IMDbPlaylists);
        Movie("Disney+", DisneyPlus, ["disneyplus.com"], Paths.DisneyPlusPlaylists);

        // The Web URL section keeps in its own list the pages of the sites that have none; an address of
        // no known site fails in its reader, which shows the error and adds nothing.
        WebUrlSite SiteOf(string url) => Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var uri)
            ? sites.FirstOrDefault(x => x.Hosts.Any(host => IsOnHost(uri, host)))
            : null;

        // This reader does the dispatch: it calls the matching site's reader, but the result is
        // kept in the Web URL list.
        var webUrl = new WebUrlSectionViewModel("Web URL", url => SiteOf(url) is { } site
            ? site.Read(url)
            : throw new WrongUrlException("No site that the program reads is at this address", url), (playlists, Paths.WebUrlPlaylists));

        // Command handler for the Web URL section: sites with their own list import into it, and
        // all others import into the Web URL list.
        async Task<bool> ImportAnyAsync(string url)
        {
            var site = SiteOf(url);
            // An unsaved site has no list to keep the page in, so its page goes into the Web URL
            // list. The reader above then calls SiteOf again and reaches that site's reader.
            if (site == null || site.Section is UnsavedWebUrlSectionViewModel)
            {
                return await webUrl.ImportUrlAsync(url);
            }

            // When the import returns false, the site's section is left unopened.
            if (!await site.Section.ImportUrlAsync(url))
            {
                return false;
            }

            // When MainVm is null, the import still reports success but no section opens.
            await (GlobalContainer.MainVm?.OpenSectionAsync(site.Section) ?? Task.CompletedTask);
            return true;
        }

        // The per-site commands target their own ImportUrlAsync, but this one routes through
        // ImportAnyAsync.
        AddUrlImportCommand(webUrl, new WebUrlImportCommand(webUrl.Name, ImportAnyAsync));
        sections.Add(webUrl);
        // The Web URL section comes first, then the site sections in the order they were
        // registered.
        sections.AddRange(sites.Select(x => x.Section));

        // Catalogues are not in the site list, so no pasted address reaches them; each entry is a
        // label, a kind and a reader that needs no address.
        sections.Add(new CatalogueSectionViewModel("Defected releases", ("Releases", albums, DefectedReleases)));
        sections.Add(new CatalogueSectionViewModel("Soribada charts", ("Realtime", playlists, SoribadaRealtimeChart),
            ("Daily", playlists, SoribadaDailyChart), ("Weekly", playlists, SoribadaWeeklyChart), ("Monthly", playlists, SoribadaMonthlyChart)));
        sections.Add(new CatalogueSectionViewModel("Radio stations", ("United States", playlists, RadioStationsUs),
            ("United Kingdom", playlists, RadioStationsUk), ("Germany", playlists, RadioStationsGermany),
            ("Ukraine", playlists, RadioStationsUkraine), ("Poland", playlists, RadioStationsPoland),
            ("Netherlands", playlists, RadioStationsNetherlands), ("Australia", playlists, RadioStationsAustralia),
            ("Brazil", playlists, RadioStationsBrazil), ("Japan", playlists, RadioStationsJapan),
            ("China", playlists, RadioStationsChina), ("India", playlists, RadioStationsIndia)));
        sections.Add(new CatalogueSectionViewModel("You42", ("Top albums", albums, You42TopAlbums)));
        sections.Add(new CatalogueSectionViewModel("HDtracks", ("New releases", albums, HDtracksNewReleases),
            ("Best sellers", albums, HDtracksBestSellers), ("Pre-orders", albums, HDtracksPreOrders)));
    }

    /// <summary>
    /// The same command instance is added to every tab of the section; a section with no tabs gets
    /// none.
    /// </summary>
    private static void AddUrlImportCommand(SectionViewModelBase section, WebUrlImportCommand command)
    {
        foreach (var tab in section.Tabs)
        {
            tab.Commands.Add(command);
        }
    }

    /// <summary>
    /// Accepts only absolute http and https URIs; a relative or empty string fails TryCreate and
    /// counts as text.
    /// </summary>
    private static bool IsWebAddress(string text) =>
        Uri.TryCreate(text, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

    /// <summary>
    /// Whether the address is on the host (or one of its subdomains) and, for a host given with a path
    /// ("reddit.com/comments/"), whether its path holds that path.
    /// </summary>
    private static bool IsOnHost(Uri uri, string host)
    {
        // Splits a pattern at its first slash: "reddit.com/comments/" gives the name reddit.com
        // and the path /comments/, while "nts.live" gives the path /, which every absolute path
        // contains.
        var slash = host.IndexOf('/');
        var (name, path) = slash < 0 ? (host, "/") : (host[..slash], host[slash..]);
        return (uri.Host.Equals(name, StringComparison.OrdinalIgnoreCase) || uri.Host.EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
               && uri.AbsolutePath.Contains(path, StringComparison.OrdinalIgnoreCase);
    }
}
