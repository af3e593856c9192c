/*
 * Prepares playlist permalinks for the resolve endpoint. It completes them with the playlist id,
 * strips a few characters and URL-encodes the rest.
 */
using System.Text;
using System.Web;
using IxmeRen.Lib.Audius.Api.PlaylistApi;

namespace IxmeRen.Lib.Audius.Helper;

public static class PermalinkHandler
{
    private static char[] _forbiddenCharacters = {'(', ')', '[', ']', '#'};

    public static string ProcessPermalink(string permalink)
    {
        var result = new StringBuilder(permalink);

        foreach (var c in _forbiddenCharacters)
        {
            result.Replace(c.ToString(), string.Empty);
        }
        
        // For example, /u/mix-(1) becomes /u/mix-1 and then %2fu%2fmix-1.
        return HttpUtility.UrlEncode(result.ToString());
    }
    
    public static string GetFullPermalink(Playlist playlist)
    {
        var array = playlist.Permalink.Split('-');
        // For example, permalink mix with Id 7 gives mix-7, and mix-7 stays as it is.
        return  !array.Last().Equals(playlist.Id) ? playlist.Permalink + "-" + playlist.Id : playlist.Permalink;
    }
}
