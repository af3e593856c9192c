/*
 * Turns a playlist page URL into the playlist's details plus its cloudcasts by pulling the user
 * name and slug from the URL and making two calls on one shared client.
 */
using IxmeRen.Lib.MixCloud;
using IxmeRen.Lib.MixCloud.Models;
using System.Text.RegularExpressions;

namespace IxmeRen.Lib.MixCloudUrl;

public static class MixCloudUrlClient
{
    /// <summary>
    /// Built once in the static constructor and shared by every call.
    /// </summary>
    private static readonly Client _client;

    static MixCloudUrlClient()
    {
        _client = new Client();
    }

    /// <summary>
    /// Unanchored, with an optional trailing slash: ".../someuser/playlists/my-list/" gives group 1
    /// "someuser" and group 2 "my-list".
    /// </summary>
    private const string PlaylistInfoRegexPattern = @"https:\/\/www\.mixcloud\.com\/([^\/]+)\/playlists\/([^\/]+)\/?";

    public static async Task<PlaylistDetailsWithCloudcasts> GetPlaylistByUrl(string url)
    {
        var matches = Regex.Match(url, PlaylistInfoRegexPattern);
        var groups = matches.Groups;
        var slug = groups[2].Value;
        // Only the user name is filled in; both client calls receive the playlist owner this way.
        var author = new AuthorizationResponse() { User = new User() { UserName = groups[1].Value } };
        var playlist = await _client.GetPlaylistDetails(slug, author);
        // Awaited after the details call, so the two requests run one after the other.
        var cloudcasts = await _client.GetCloudcastsFromPlaylist(slug, author);

        return new PlaylistDetailsWithCloudcasts()
        {
            PlaylistDetailedResponse = playlist,
            Cloudcasts = cloudcasts
        };
    }
}
