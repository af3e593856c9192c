using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// The answer of the sign-in (access_token): the user's OAuth token pair.
    /// </summary>
    public class AuthorizationResponse : AudiomackResponseBase
    {
        [JsonProperty("oauth_token")]
        public string? Token { get; set; }

        [JsonProperty("oauth_token_secret")]
        public string? Secret { get; set; }

        [JsonIgnore]
        public TokenInfo? TokenData => string.IsNullOrEmpty(Token) ? null : new TokenInfo(Token, Secret!);
    }

    /// <summary>
    /// Base of the search answers (their hits are under "results").
    /// </summary>
    public class SearchBaseResponse : AudiomackResponseBase
    {
    }

    public class MusicSearchResponse : SearchBaseResponse
    {
        [JsonProperty("results")]
        public List<MusicInfo>? Tracks { get; set; }
    }

    public class PlaylistSearchResponse : SearchBaseResponse
    {
        [JsonProperty("results")]
        public List<PlaylistInfo>? Playlists { get; set; }
    }

    public class SearchSuggestionsResponse : AudiomackResponseBase
    {
        [JsonProperty("results")]
        public List<string>? Suggestions { get; set; }
    }

    /// <summary>
    /// The playlist browse page: playlists grouped by tag.
    /// </summary>
    public class BrowsePlaylistsResponse : AudiomackResponseBase
    {
        public List<PlaylistCategory> Categories { get; set; } = new();
    }

    public class PlaylistCategory
    {
        public string? Name { get; set; }
        public List<PlaylistInfo>? Playlists { get; set; }
    }

    public class PlaylistsInfoResponse : AudiomackResponseBase
    {
        [JsonProperty("results")]
        public List<PlaylistInfo>? Playlists { get; set; }
    }

    public class PlaylistsResponse : AudiomackResponseBase
    {
        [JsonProperty("results")]
        public List<PlaylistInfo>? Playlists { get; set; }
    }

    public class TracksResponse : AudiomackResponseBase
    {
        [JsonProperty("results")]
        public List<MusicInfo>? Tracks { get; set; }
    }

    /// <summary>
    /// A playlist as lists give it; its details are asked by the artist's and its own slug.
    /// </summary>
    public class PlaylistInfo
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }

        [JsonProperty("url_slug")]
        public string? UrlSlug { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }

        [JsonProperty("track_count")]
        public int TrackCount { get; set; }

        [JsonProperty("artist")]
        public ArtistInfo? Artist { get; set; }
    }

    /// <summary>
    /// A playlist with its tracks.
    /// </summary>
    public class PlaylistDetails : AudiomackResponseBase
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }

        [JsonProperty("url_slug")]
        public string? UrlSlug { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }

        [JsonProperty("tracks")]
        public List<MusicInfo>? Tracks { get; set; }
    }

    /// <summary>
    /// A song (or other music item).
    /// </summary>
    public class MusicInfo
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }

        [JsonProperty("artist")]
        public string? Artist { get; set; }

        [JsonProperty("album")]
        public string? Album { get; set; }

        /// <summary>
        /// In seconds.
        /// </summary>
        [JsonProperty("duration")]
        public int Duration { get; set; }

        [JsonProperty("url_slug")]
        public string? UrlSlug { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }
    }
}
