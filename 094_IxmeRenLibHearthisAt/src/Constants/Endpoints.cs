/*
 * Builds the request URLs, mostly under the APIV2 base. SendTrack alone targets a different host.
 */
using IxmeRen.Lib.HearthisAt.Models;

namespace IxmeRen.Lib.HearthisAt.Constants;

public static class Endpoints
{
    public static readonly string APIV2 = "https://api-v2.hearthis.at/";
    public static readonly string Login = "https://api-v2.hearthis.at/login/";

    public static string GetPlaylists(User user) => APIV2 + user.Permalink + "?type=playlists";

    public static string ManagePlaylist() => APIV2 + "set_ajax_add.php";

    public static string GetLikes(User user) => APIV2 + user.Permalink + "?type=likes";

    /// <summary>
    /// Only the search text is escaped, and null becomes empty. For example, "deep house" gives
    /// search?t=deep%20house.
    /// </summary>
    public static string SearchTrack(string criteria) => APIV2 + "search?t=" + Uri.EscapeDataString(criteria ?? string.Empty);

    public static string SendTrack(string id) => "https://hearthis.at/trackimgcnt.php?trackid=" + id + "&action=likes";

    public static string GetTracksByPlaylist(string title) => APIV2 + "set/" + title;
}
