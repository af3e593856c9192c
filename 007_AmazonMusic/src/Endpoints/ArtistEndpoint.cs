/*
 * Handles artist operations for an AmazonUser: it reads the library's artists page by page,
 * follows artists by ASIN, and runs anonymous artist searches. All three use the Request and
 * UserInfo members inherited from BaseEndpoint.
 */
using AmazonMusic.Abstractions;
using AmazonMusic.Models.RequestModels;
using AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Builders.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Models.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models;

namespace AmazonMusic.Endpoints;

public class ArtistEndpoint: BaseEndpoint, IArtistEndpoint, IAnonymousSearcher<List<ArtistSearchResult>>
{
    public ArtistEndpoint(AmazonUser user) : base(user)
    {
    }

    public async Task<List<LibraryArtist>> GetArtistsAsync()
    {
        string url = "https://na.mesk.skill.music.a2z.com/api/showLibraryArtists";
        // A null nextToken builds the initial GetLibraryArtists request, and any other value
        // builds the token-carrying request. Each ArtistItemResponse item is then wrapped in a
        // LibraryArtist.
        return await ExecutePagedLibraryRequest<LibraryArtist, ArtistItemResponse>(
            async nextToken =>
                await Invoke(() =>
                    (nextToken == null
                        ? Request.ExecuteInitialLibraryRequest<ArtistItemResponse>(url,
                            new GetLibraryArtists(UserInfo))
                        : Request.ExecuteLibraryRequestWithNextToken<ArtistItemResponse>(url,
                            new GetLibraryArtistsWithNextToken(UserInfo, nextToken)))),
            item => new LibraryArtist(item)).ConfigureAwait(false);
    }

    public Task<SendResponse> FollowArtistsByAsin(IEnumerable<string> asinList)
    {
        // The X-Amz-Target header names the AddEdges operation, and that is what routes the
        // generic graph URL to the follow action.
        var header = new Dictionary<string, string>
            {{"X-Amz-Target", "com.amazon.musicrelationshipservice.model.MusicRelationshipService.AddEdges"}};

        return Request.SendJson<SendResponse>(
            $"{AmazonUser.BaseUrl}{UserInfo.Realm}/api/graph/",
            new FollowArtistByAsin(asinList, UserInfo),
            header
        );
    }

    public async Task<List<ArtistSearchResult>> AnonymousSearch(string title)
    {
        var searchRequestBuilder = new ArtistsAnonymousSearchRequestBuilder(UserInfo.Realm, title);
        // Each search hit is reduced to its primary text as Title and its StorageKey ASIN as Id.
        return (await AnonymousSearch(searchRequestBuilder, title)).Select(x => new ArtistSearchResult
        {
            Title = x.PrimaryText.Text,
            Id = x.AsinData.Asins.StorageKey
        }).ToList();
    }
}
