/*
 * Configures the shared anonymous request builder for catalog track searches by supplying the
 * searchCatalogTracks method and the tracks category.
 */
using AmazonMusic.Builders.AnonymousSearch.Base;

namespace AmazonMusic.Builders.AnonymousSearch;

public class TracksAnonymousSearchRequestBuilder(string realm, string keyword) : AnonymousRequestBuilderBase(realm, keyword)
{
    protected override string _method => "searchCatalogTracks";
    protected override string _searchCategory => "tracks";
}
