/*
 * Shared base for the endpoints: it holds the user's credentials and page sizes, signs request
 * strings and builds the auth header. HMACSHA1 keys an HMAC-SHA1 with the access token, and
 * GetHeaders sends the base64 result as "userId:signature". ConvertToListOfTracks maps raw song
 * responses to Track objects.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IxmeRen.Lib.WynkMusic.Model;
using IxmeRen.Lib.WynkMusic.Model.ResponseModels;

namespace IxmeRen.Lib.WynkMusic.Endpoints;

public abstract class BaseEndpoint
{
    public UserInfo UserInfo { get; set; }
    /// <summary>
    /// Page sizes put into the count query parameter and added to the offset after each page.
    /// </summary>
    protected readonly int CountTracksOnPage = 30;
    protected readonly int CountPlaylistsOnPage = 36;

    protected BaseEndpoint(UserInfo userInfo)
    {
        UserInfo = userInfo;
    }

    /// <summary>
    /// An iterator: nothing is converted until the result is enumerated, but a null list throws
    /// straight away. Null entries are skipped.
    /// </summary>
    protected IEnumerable<Track> ConvertToListOfTracks(List<SongResponseModel> tracks)
    {
        if (tracks == null)
            throw new ArgumentNullException(nameof(tracks));

        foreach (var item in tracks)
            if (item != null)
            {
                var artist = new Artist();

                // Artist takes precedence over Director; with neither, the track's artist name and
                // id stay null.
                if (item.Artist != null)
                {
                    artist.Id = item.Artist.Id;
                    artist.ArtistName = item.Artist.Title;
                }
                else if (item.Director != null)
                {
                    artist.Id = item.Director.Id;
                    artist.ArtistName = item.Director.Title;
                }

                yield return new Track
                {
                    Id = item.Id,
                    Album = item.Album,
                    Artist = artist.ArtistName,
                    Duration = item.Duration,
                    Description = item.Subtitle,
                    Title = item.Title,
                    ArtistId = artist.Id
                };
            }
    }

    protected static string HMACSHA1(string value, string key)
    {
        // Both strings are turned into bytes as ASCII, so any character outside ASCII becomes '?'
        // and changes the signature.
        if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(key))
            throw new Exception("The key or value is null or empty.");

        var algorithm = new HMACSHA1(Encoding.ASCII.GetBytes(key));

        var message = new MemoryStream(Encoding.ASCII.GetBytes(value));
        return Convert.ToBase64String(algorithm.ComputeHash(message));
    }

    protected Dictionary<string, string> GetHeaders(string signature)
    {
        // The header value joins the user id and the base64 signature with a colon.
        return new Dictionary<string, string>
        {
            { "x-bsy-utkn", UserInfo.UserId + ":" + signature }
        };
    }
}
