/*
 * Bandcamp's section keeps a client built from the identity cookie and the optional user link. The
 * client is stored in _client only after IsAuthorized accepts it, and the tabs and search then
 * call it. The albums and purchased songs tabs both read the fan collection endpoint; album items
 * carry their own tracks, so no separate track loader is passed.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using BandcampClient = IxmeRen.Lib.Bandcamp.Bandcamp;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Bandcamp (084): signed in on bandcamp.com, whose identity cookie (and the fan's page) the client sends; the
/// collection's albums and tracks, the followed artists, the search of tracks. Bandcamp has no playlists.
/// </summary>
public class BandcampSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// The fan collection endpoint, given to both GetAlbums and GetTracks.
    /// </summary>
    private const string CollectionItems = "https://bandcamp.com/api/fancollection/1/collection_items";

    private BandcampClient _client;

    public BandcampSectionViewModel() : base("Bandcamp")
    {
        AddTab(AppTabs.PurchasedAlbums, MediaItemKind.Albums, async () => Items(await _client.GetAlbums(CollectionItems),
            x => Album(x.Id, x.Title, x.Artist, url: x.Url, tracks: Tracks(x.Tracks, ToTrack))));
        AddTracksTab(AppTabs.PurchasedSongs, async () => Tracks(await _client.GetTracks(CollectionItems), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists,
            async () => Items(await _client.GetArtists(), x => Artist(x.Title, id: x.Id, url: x.Url)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://bandcamp.com/login");

    /// <summary>
    /// The identity cookie is good when Bandcamp gives the fan's id for it.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var identity = Required(Cred(accountInfo, "identity"), "Bandcamp identity cookie");
        var userLink = Cred(accountInfo, "UserLink");
        // The constructor runs on the thread pool, so any work it does while being built stays off
        // the caller's thread.
        var client = await Task.Run(() => new BandcampClient(identity, userLink));
        // A refused cookie throws here and leaves the earlier client in _client.
        if (!client.IsAuthorized())
        {
            throw new System.InvalidOperationException("Bandcamp did not accept the sign-in (no fan for the identity cookie).");
        }

        _client = client;
        // Without a user link, the section's Name stands in as the account name.
        return string.IsNullOrEmpty(userLink) ? Name : userLink;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await SignedIn(_client).SearchTrack(query), ToTrack), track, token);

    private static IxmeRenTrack ToTrack(Lib.Bandcamp.Track x) => Track(x.Title, x.Artist, x.Album, x.Duration, id: x.Id, url: x.Url);
}
