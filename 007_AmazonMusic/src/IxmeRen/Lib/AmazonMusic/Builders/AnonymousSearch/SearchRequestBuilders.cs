using AmazonMusic.Builders.AnonymousSearch.Base;

namespace IxmeRen.Lib.AmazonMusic.Builders.AnonymousSearch;

/// <summary>
/// Builds an anonymous catalog search request for artists.
/// </summary>
public class ArtistsAnonymousSearchRequestBuilder(string realm, string keyword) : AnonymousRequestBuilderBase(realm, keyword)
{
    protected override string _method => "searchCatalogArtists";
    protected override string _searchCategory => "artists";
}

/// <summary>
/// Builds an anonymous catalog search request for playlists.
/// </summary>
public class PlaylistsAnonymousSearchRequestBuilder(string realm, string keyword) : AnonymousRequestBuilderBase(realm, keyword)
{
    protected override string _method => "searchCatalogPlaylists";
    protected override string _searchCategory => "playlists";
}
