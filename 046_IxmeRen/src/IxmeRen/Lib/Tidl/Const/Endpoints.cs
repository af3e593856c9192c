/*
 * Builds API path fragments: fixed resource and user-collection paths, plus helpers that append an
 * id or an escaped search query. Each helper returns only the path part, so callers combine it
 * with ApiRoot themselves.
 */
using System;

namespace IxmeRen.Lib.Tidl.Const;

internal static class Endpoints
{
    public const string ApiRoot = "https://openapi.tidal.com/v2";
    public const string UserTracks = "/userCollectionTracks/me/relationships/items";
    public const string UserPlaylists = "/userCollectionPlaylists/me/relationships/items";
    public const string UserAlbums = "/userCollectionAlbums/me/relationships/items";
    public const string UserArtists = "/userCollectionArtists/me/relationships/items";
    public const string Tracks = "/tracks";
    public const string Playlists = "/playlists";
    public const string Albums = "/albums";
    public const string Artists = "/artists";
    public const string ItemsRelation = "/relationships/items";

    public static string Playlist(string id)
    {
        return $"{Playlists}/{id}";
    }

    public static string PlaylistTracks(string id)
    {
        // For example, id "abc" yields "/playlists/abc/relationships/items".
        return $"{Playlist(id)}{ItemsRelation}";
    }

    private static string SearchQuery(string query, string itemType)
    {
        // The query is percent-escaped because it sits inside the path, so "a b/c" becomes
        // "a%20b%2Fc" and cannot split into extra segments.
        return $"/searchResults/{Uri.EscapeDataString(query)}/relationships/{itemType}";
    }

    public static string SearchTracks(string query)
    {
        return SearchQuery(query, "tracks");
    }

    public static string SearchAlbums(string query)
    {
        return SearchQuery(query, "albums");
    }

    public static string SearchArtists(string query)
    {
        return SearchQuery(query, "artists");
    }
}
