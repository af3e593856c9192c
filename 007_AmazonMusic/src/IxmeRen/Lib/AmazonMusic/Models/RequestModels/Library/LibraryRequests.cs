/*
 * Builds request bodies for the web player's page service. Headers gathers the session's tokens,
 * device and language from UserInfo, plus the calling page's URL. It stamps a new request id and
 * millisecond time when it is built. PageServiceRequest nests those headers as one JSON string
 * under "headers". The library list requests fix their page URL under AmazonUser.BaseUrl and add
 * an optional next token. The playlist and like requests take a Headers object that is already
 * built.
 */
using AmazonMusic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;

/// <summary>
/// The headers that the page service reads from a request's body: the session's tokens, the
/// device and the page the request comes from.
/// </summary>
public class Headers
{
    public Headers(UserInfo info, string pageUrl)
    {
        Authentication = new AuthenticationHeader { Token = info.AccessToken };
        // Csrf is read with ?., so a session without csrf still builds headers; all three fields
        // are then null and are written as JSON nulls.
        Csrf = new CsrfHeader { Token = info.Csrf?.Token, Timestamp = info.Csrf?.Timestamp, Nonce = info.Csrf?.Nonce };
        DeviceId = info.DeviceId;
        SessionId = info.SessionId;
        Language = info.CustomerLanguage;
        PageUrl = pageUrl;
        // The id and the time are fixed when the Headers object is built, not when it is sent, so
        // one Headers reused for several requests repeats them.
        RequestId = Guid.NewGuid().ToString();
        Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
    }

    [JsonProperty("x-amzn-authentication")]
    public AuthenticationHeader Authentication { get; set; }

    [JsonProperty("x-amzn-csrf")]
    public CsrfHeader Csrf { get; set; }

    [JsonProperty("x-amzn-device-id")]
    public string DeviceId { get; set; }

    [JsonProperty("x-amzn-session-id")]
    public string SessionId { get; set; }

    [JsonProperty("x-amzn-device-language")]
    public string Language { get; set; }

    [JsonProperty("x-amzn-page-url")]
    public string PageUrl { get; set; }

    [JsonProperty("x-amzn-request-id")]
    public string RequestId { get; set; }

    [JsonProperty("x-amzn-timestamp")]
    public string Timestamp { get; set; }

    [JsonProperty("x-amzn-device-model")]
    public string DeviceModel { get; set; } = "WEBPLAYER";

    [JsonProperty("x-amzn-device-family")]
    public string DeviceFamily { get; set; } = "WebPlayer";

    [JsonProperty("x-amzn-music-domain")]
    public string MusicDomain { get; set; } = "music.amazon.com";
}

public class AuthenticationHeader
{
    [JsonProperty("interface")]
    public string Interface { get; set; } = "ClientAuthenticationInterface.v1_0.ClientTokenElement";

    [JsonProperty("accessToken")]
    public string Token { get; set; }
}

public class CsrfHeader
{
    [JsonProperty("interface")]
    public string Interface { get; set; } = "CSRFInterface.v1_0.CSRFHeaderElement";

    [JsonProperty("token")]
    public string Token { get; set; }

    [JsonProperty("timestamp")]
    public string Timestamp { get; set; }

    [JsonProperty("rndNonce")]
    public string Nonce { get; set; }
}

/// <summary>
/// A request to the page service: its headers go into the body as one JSON text.
/// </summary>
public abstract class PageServiceRequest
{
    protected PageServiceRequest(Headers headers)
    {
        RequestHeaders = headers;
    }

    [JsonIgnore]
    public Headers RequestHeaders { get; }

    /// <summary>
    /// Serialized again on every read, so later changes to RequestHeaders show up. The value is a
    /// string, as in "headers":"{\"x-amzn-device-id\":...}", not a nested object.
    /// </summary>
    [JsonProperty("headers")]
    public string HeadersText => JsonConvert.SerializeObject(RequestHeaders);
}

public class GetAccountInfo(UserInfo info) : PageServiceRequest(new Headers(info, AmazonUser.BaseUrl + "profile"));

/// <summary>
/// A list page of the library; an empty next token asks for its first page.
/// </summary>
public class GetLibraryCategory(UserInfo info, string pageUrl, string nextToken) : PageServiceRequest(new Headers(info, pageUrl))
{
    /// <summary>
    /// A null or empty token becomes null, and NullValueHandling.Ignore then drops the key, so a
    /// first-page body has no "nextToken" at all.
    /// </summary>
    [JsonProperty("nextToken", NullValueHandling = NullValueHandling.Ignore)]
    public string NextToken { get; } = string.IsNullOrEmpty(nextToken) ? null : nextToken;
}

public class GetLikedTracks(UserInfo info, string nextToken = null)
    : GetLibraryCategory(info, AmazonUser.BaseUrl + "my/songs", nextToken);

/// <summary>
/// Sends the same body as GetLikedTracks; the only difference is that the token is a required
/// argument.
/// </summary>
public class GetLikedTracksWithNextToken(UserInfo info, string nextToken) : GetLikedTracks(info, nextToken);

public class GetLibraryArtists(UserInfo info, string nextToken = null)
    : GetLibraryCategory(info, AmazonUser.BaseUrl + "my/artists", nextToken);

public class GetLibraryArtistsWithNextToken(UserInfo info, string nextToken) : GetLibraryArtists(info, nextToken);

/// <summary>
/// Adds catalogue tracks, by ASIN, to the end of a playlist.
/// </summary>
public class AddTracksToPlaylist(Guid playlistId, string playlistTitle, IEnumerable<string> trackIds, Headers headers)
    : PageServiceRequest(headers)
{
    /// <summary>
    /// Guid.ToString() gives the default hyphenated form of 32 hex digits in five groups.
    /// </summary>
    [JsonProperty("playlistId")]
    public string PlaylistId { get; } = playlistId.ToString();

    [JsonProperty("playlistTitle")]
    public string PlaylistTitle { get; } = playlistTitle;

    /// <summary>
    /// The track ids are enumerated and copied once, at construction; later changes to the source
    /// sequence are not sent.
    /// </summary>
    [JsonProperty("trackIds")]
    public List<string> TrackIds { get; } = trackIds.ToList();
}

/// <summary>
/// Takes back the like of a track.
/// </summary>
public class UndoThumbsUp(string trackId, Headers headers) : PageServiceRequest(headers)
{
    [JsonProperty("id")]
    public string Id { get; } = trackId;

    /// <summary>
    /// The id type is fixed, so the Id given must be the track's ASIN.
    /// </summary>
    [JsonProperty("idType")]
    public string IdType { get; } = "ASIN";
}
