// Stand-in media server (no Emby or Jellyfin server can be had here): a small HTTP server with the part of the Emby and
// Jellyfin API that IxmeRen.Lib.Emby.Core calls (Jellyfin at the root, Emby under "/emby"): sign-in by user name and
// password, the user's items (tracks, albums, artists, playlists; by parent, search term and favourites), artists, a
// playlist's items, and creating, filling, trimming and deleting playlists. It serves a MediaLibrary; the command line
// in Host/ starts it (README, "Stand-ins"), the tests start it in their process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace IxmeRen.MediaServer;

public sealed class MediaServerStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly MediaLibrary _library;
    private readonly string _user;
    private readonly string _password;
    private readonly string _userId;
    /// <summary>
    /// Tokens are held in memory only and never revoked, so a restart signs every client out, while
    /// Jellyfin and Emby keep them in their database across restarts.
    /// </summary>
    private readonly ConcurrentDictionary<string, bool> _tokens = new();

    /// <summary>
    /// Starts listening at the prefix (such as "http://127.0.0.1:8096/"; "http://+:8096/" for every address of the
    /// machine), signing in only the given user with the given password.
    /// </summary>
    public MediaServerStandIn(string prefix, string user, string password, MediaLibrary library)
    {
        _library = library;
        _user = user;
        _password = password;
        _userId = MediaLibrary.IdOf("user|" + user.ToLowerInvariant());
        _listener.Prefixes.Add(prefix);
        _listener.Start();
        Task.Run(ServeAsync);
    }

    public void Dispose() => _listener.Close();

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }

            _ = Task.Run(() => AnswerAsync(context));
        }
    }

    private async Task AnswerAsync(HttpListenerContext context)
    {
        var response = context.Response;
        try
        {
            (int Status, object Body) answer;
            try
            {
                answer = Handle(context.Request, await ReadParametersAsync(context.Request));
            }
            catch (JsonException)
            {
                answer = (400, "The body is no JSON object.");
            }

            var (status, body) = answer;
            response.StatusCode = status;
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body is JsonNode json ? json.ToJsonString() : body.ToString()!);
                response.ContentType = (body is JsonNode ? "application/json" : "text/plain") + "; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                await response.OutputStream.WriteAsync(bytes);
            }
            response.Close();
        }
        catch (HttpListenerException)
        {
            // The client went away before the answer.
        }
    }

    private (int Status, object Body) Handle(HttpListenerRequest request, Dictionary<string, string> parameters)
    {
        var path = request.Url!.AbsolutePath.TrimEnd('/');
        if (path.StartsWith("/emby/", StringComparison.OrdinalIgnoreCase)) path = path[5..];
        var parts = path.Trim('/').Split('/');
        var route = request.HttpMethod + " " + string.Join("/", parts.Select((part, i) => IsRouteWord(parts, i) ? part.ToLowerInvariant() : "{}"));

        if (route == "POST users/{}" && parts[1].Equals("authenticatebyname", StringComparison.OrdinalIgnoreCase))
            return SignIn(parameters);

        // The token is taken only from the X-Emby-Token header, so a token given in the api_key
        // query parameter gets 401 here, though Jellyfin and Emby accept it.
        var token = request.Headers["X-Emby-Token"];
        if (token == null || !_tokens.ContainsKey(token))
            return (401, "Access token is invalid or expired.");

        switch (route)
        {
            // Recursive is not read, so with no ParentId the whole library comes back, while
            // Jellyfin and Emby give only the user's top-level views unless Recursive is true.
            case "GET users/{}/items":
                if (!string.Equals(parts[1], _userId, StringComparison.OrdinalIgnoreCase)) return (404, "User not found.");
                var types = List(parameters, "IncludeItemTypes");
                parameters.TryGetValue("ParentId", out var parentId);
                parameters.TryGetValue("SearchTerm", out var searchTerm);
                var favorites = parameters.TryGetValue("IsFavorite", out var favorite) && bool.TryParse(favorite, out var isFavorite) && isFavorite;
                var start = parameters.TryGetValue("StartIndex", out var startText) && int.TryParse(startText, out var startIndex) ? startIndex : 0;
                int? limit = parameters.TryGetValue("Limit", out var limitText) && int.TryParse(limitText, out var count) ? count : null;
                var (items, total) = _library.Query(types, string.IsNullOrEmpty(parentId) ? null : parentId, searchTerm, favorites, start, limit);
                return (200, Page(items, total, start));

            // StartIndex and Limit are not read here, so every matching artist comes back, while
            // the real servers page this list as they do items.
            case "GET artists":
                parameters.TryGetValue("SearchTerm", out var artistTerm);
                var artists = _library.AllArtists(artistTerm);
                return (200, Page(artists, artists.Count, 0));

            case "GET playlists/{}/items":
                var tracks = _library.PlaylistItems(parts[1]);
                return tracks == null ? (404, "Playlist not found.") : (200, Page(tracks, tracks.Count, 0));

            case "POST playlists":
                parameters.TryGetValue("Name", out var name);
                var ids = List(parameters, "Ids");
                if (string.IsNullOrWhiteSpace(name)) return (400, "A playlist needs a name.");
                if (!_library.AreTracks(ids)) return (400, "An id is no track of this server.");
                return (200, new JsonObject { ["Id"] = _library.CreatePlaylist(name, ids), ["Name"] = name });

            case "POST playlists/{}":
                var newIds = parameters.ContainsKey("Ids") ? List(parameters, "Ids") : null;
                if (newIds != null && !_library.AreTracks(newIds)) return (400, "An id is no track of this server.");
                parameters.TryGetValue("Name", out var newName);
                return _library.UpdatePlaylist(parts[1], newName, newIds) ? (204, null) : (404, "Playlist not found.");

            case "POST playlists/{}/items":
                var addedIds = List(parameters, "Ids");
                if (!_library.AreTracks(addedIds)) return (400, "An id is no track of this server.");
                return _library.AddToPlaylist(parts[1], addedIds) ? (204, null) : (404, "Playlist not found.");

            case "DELETE playlists/{}/items":
                return _library.RemoveFromPlaylist(parts[1], List(parameters, "EntryIds")) ? (204, null) : (404, "Playlist not found.");

            case "DELETE items/{}":
                return _library.DeleteItem(parts[1]) switch
                {
                    true => (204, null),
                    false => (403, "Only playlists can be deleted on this server."),
                    null => (404, "Item not found."),
                };

            default:
                return (404, "Not found.");
        }
    }

    private (int Status, object Body) SignIn(Dictionary<string, string> parameters)
    {
        parameters.TryGetValue("Username", out var user);
        parameters.TryGetValue("Pw", out var password);
        if (!string.Equals(user, _user, StringComparison.OrdinalIgnoreCase) || password != _password)
            return (401, "Invalid username or password entered.");

        var token = Guid.NewGuid().ToString("N");
        _tokens[token] = true;
        return (200, new JsonObject
        {
            ["User"] = new JsonObject { ["Name"] = _user, ["Id"] = _userId, ["ServerId"] = _library.ServerId },
            ["AccessToken"] = token,
            ["ServerId"] = _library.ServerId,
        });
    }

    /// <summary>
    /// The ids in a route ("playlists/{id}/items") are its second word; the rest are fixed words.
    /// </summary>
    private static bool IsRouteWord(string[] parts, int index)
        => index != 1 || parts[0].ToLowerInvariant() is not ("users" or "playlists" or "items");

    private static JsonObject Page(List<JsonObject> items, int total, int start)
        => new()
        {
            ["Items"] = new JsonArray(items.Cast<JsonNode>().ToArray()),
            ["TotalRecordCount"] = total,
            ["StartIndex"] = start,
        };

    private static List<string> List(Dictionary<string, string> parameters, string name)
        => parameters.TryGetValue(name, out var value)
            ? value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList()
            : new List<string>();

    /// <summary>
    /// The query's parameters and the body's: form fields, or a JSON object's members (a list as its items joined by
    /// commas). Names are matched without regard to case, as the servers do.
    /// </summary>
    private static async Task<Dictionary<string, string>> ReadParametersAsync(HttpListenerRequest request)
    {
        var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var name in request.QueryString.AllKeys.Where(name => name != null))
            parameters[name!] = request.QueryString[name];

        string body;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            body = await reader.ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(body)) return parameters;

        if (request.ContentType?.Contains("json", StringComparison.OrdinalIgnoreCase) == true)
        {
            if (JsonNode.Parse(body) is JsonObject json)
            {
                foreach (var (name, value) in json)
                {
                    parameters[name] = value switch
                    {
                        null => null,
                        JsonArray array => string.Join(",", array.Select(item => item is JsonValue ? item.ToString() : item?.ToJsonString())),
                        JsonValue => value.ToString(),
                        _ => value.ToJsonString(),
                    };
                }
            }
        }
        else
        {
            var form = HttpUtility.ParseQueryString(body);
            foreach (var name in form.AllKeys.Where(name => name != null))
                parameters[name!] = form[name];
        }

        return parameters;
    }
}
