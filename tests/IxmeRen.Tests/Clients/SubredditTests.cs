/*
 * Serves a subreddit page and its top and hot JSON listings through LocalPages and checks
 * SubredditParser. GetSubredditAsync reads the name, the image and the post titles.
 * GetSubredditResponseAsync with Upvote asks only for the hot listing. Serve builds a new server
 * for each test, so each test's recorded requests start empty.
 */
using Xunit;
using IxmeRen.Lib.Reddit.Enums;
using IxmeRen.Lib.Subreddit;

namespace IxmeRen.Tests.Clients;

public class SubredditTests
{
    private const string Listing = """
        {"kind":"Listing","data":{"children":[
          {"kind":"t3","data":{"title":"Artist - Song","subreddit":"listentothis"}},
          {"kind":"t3","data":{"title":"Other - Tune","subreddit":"listentothis"}}]}}
        """;

    private static LocalPages Serve() => new(new()
    {
        ["/r/listentothis/"] = """<html><body><img src="https://styles.redditmedia.com/icon.png?a=1&amp;b=2"/></body></html>""",
        ["/r/listentothis/top.json"] = Listing,
        ["/r/listentothis/hot.json"] = Listing
    });

    [Fact]
    public async Task GetSubredditAsync_ReadsNameImageAndPostsOfTheTopListing()
    {
        using var server = Serve();

        var subreddit = await SubredditParser.GetSubredditAsync(server.BaseUrl + "/r/listentothis/");

        Assert.Equal("listentothis", subreddit.Name);
        // The page writes the image URL with &amp;, which is expected decoded to a plain &.
        Assert.Equal("https://styles.redditmedia.com/icon.png?a=1&b=2", subreddit.Image);
        Assert.Equal(["Artist - Song", "Other - Tune"], subreddit.Posts);
        // Exactly one listing request is made. It goes to top.json, asking for the last month and
        // 25 posts.
        var listing = server.Requests.Single(x => x.Url.AbsolutePath.EndsWith(".json")).Url;
        Assert.Equal("/r/listentothis/top.json", listing.AbsolutePath);
        Assert.Contains("t=Month", listing.Query);
        Assert.Contains("limit=25", listing.Query);
    }

    [Fact]
    public async Task GetSubredditResponseAsync_Upvote_AsksForHotPostsWithoutTimeRange()
    {
        using var server = Serve();

        await SubredditParser.GetSubredditResponseAsync(server.BaseUrl + "/r/listentothis/", RedditSearchTerm.Upvote);

        // With Upvote the page itself isn't fetched. The only request is hot.json with limit=25
        // and no t parameter.
        var listing = Assert.Single(server.Requests).Url;
        Assert.Equal("/r/listentothis/hot.json", listing.AbsolutePath);
        Assert.Equal("?limit=25", listing.Query);
    }
}
