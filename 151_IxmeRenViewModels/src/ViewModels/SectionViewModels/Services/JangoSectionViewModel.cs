/*
 * Builds a Jango client from the web-page session saved with the account and reads its favourite
 * tracks and followed artists. Both tabs go through the base AddTab wrapper, which signs in first.
 * Search builds a separate client with empty credentials instead of using the signed-in one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Jango;
using IxmeRen.Lib.Jango.Models;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Jango (002): signed in on its web page, whose session (cookies, the user's id and CSRF token) the client sends;
/// the favourite tracks and followed artists, and the search of songs.
/// </summary>
public class JangoSectionViewModel : ServiceSectionViewModel
{
    private JangoClient _client;

    public JangoSectionViewModel() : base("Jango")
    {
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.Tracks.GetFavouriteTracks(), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists,
            async () => Items(await _client.Artists.GetFollowedArtists(), x => Artist(x.Name, x.Image, x.Id, x.Url)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.jango.com/login");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // Only the cookie string is required; a missing UserId or CsrfToken is passed on as null.
        var client = new JangoClient(new JangoCreds
        {
            CookieString = Required(Cookies(accountInfo), "cookies"),
            UserId = Cred(accountInfo, "UserId"),
            CsrfToken = Cred(accountInfo, "CsrfToken")
        });
        // The user lookup runs before _client is set, so if it throws, the current client is kept.
        var email = await client.User.GetUser();
        _client = client;
        return email;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await new JangoClient(new JangoCreds()).Tracks.SearchTracks(query), ToTrack), track, token);

    /// <summary>
    /// No duration or url is taken from a Jango track, so those are left null.
    /// </summary>
    private static IxmeRenTrack ToTrack(JangoTrack x) => Track(x.Title, x.Artist, x.Album, image: x.Image, id: x.Id);
}
