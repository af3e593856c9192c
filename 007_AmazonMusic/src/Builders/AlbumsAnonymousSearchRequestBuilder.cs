/*
 * Configures the shared anonymous request builder for catalog album searches by supplying its
 * method name and category.
 */
using AmazonMusic.Builders.AnonymousSearch.Base;

namespace AmazonMusic.Builders;

public class AlbumsAnonymousSearchRequestBuilder(string realm, string keyword) : AnonymousRequestBuilderBase(realm, keyword)
{
    protected override string _method => "searchCatalogAlbums";
    protected override string _searchCategory => "albums";
}
