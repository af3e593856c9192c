using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Plex.Helper;

/// <summary>
/// Hub search on a server's library or on the music provider; only the hub of the asked type is
/// read.
/// </summary>
public static class SearchHelper
{
    public static Task<IEnumerable<T>> SearchInLibrary<T>(string query, Resources server, Connection connection, string hubType)
        => Search<T>(EndPoints.LibrarySearchEndpoint(connection), query, server.AccessToken, hubType);

    public static Task<IEnumerable<T>> SearchInMusicProvider<T>(string query, string authToken, string hubType)
        => Search<T>(EndPoints.MusicProviderSearchEndpoint, query, authToken, hubType);

    private static async Task<IEnumerable<T>> Search<T>(string endpoint, string query, string token, string hubType)
    {
        var parameters = new Dictionary<string, string>
        {
            { "query", query },
            { "X-Plex-Token", token }
        };

        var response = await Request.Request.GetAsync(endpoint, parameters);
        return ReadHub<T>(response, hubType);
    }

    /// <summary>
    /// Reads the items of the hubs of the given type; a hub or an item list may come as a single
    /// object instead of an array.
    /// </summary>
    public static IEnumerable<T> ReadHub<T>(string response, string hubType)
    {
        if (string.IsNullOrEmpty(response))
            return Enumerable.Empty<T>();

        var hubs = JObject.Parse(response)["MediaContainer"]?["Hub"];
        return AsArray(hubs)
            .Where(hub => (string?)hub["type"] == hubType)
            .SelectMany(hub => AsArray(hub["Metadata"]))
            .Select(item => item.ToObject<T>()!)
            .ToList();
    }

    private static IEnumerable<JToken> AsArray(JToken? token) => token switch
    {
        null or { Type: JTokenType.Null } => Enumerable.Empty<JToken>(),
        JArray array => array,
        _ => new[] { token }
    };
}
