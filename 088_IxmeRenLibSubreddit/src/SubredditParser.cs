using System.Net.Http;
using System.Web;

using HtmlAgilityPack;

using IxmeRen.Lib.Reddit.Enums;
using IxmeRen.Lib.Reddit.Models.Subreddits;
using IxmeRen.Lib.Subreddit.Models;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.Subreddit;

/// <summary>
/// Parses a Subreddit to a <see cref="SubredditModel"/>.
/// </summary>
public class SubredditParser
{
    private const string HotSearch = "hot.json";
    private const string TopSearch = "top.json";

    private const string limit = "25";

    /// <summary>
    ///  Parses a Subreddit
    /// </summary>
    /// <param name="subreddit">The Url to the subreddit</param>
    /// <param name="term">The time range</param>
    /// <returns>An awaitable Task of <see cref="SubredditModel"/></returns>
    public static async Task<SubredditModel> GetSubredditAsync(string subreddit, RedditSearchTerm term = RedditSearchTerm.Month)
    {
        var tmp = await GetSubredditResponseAsync(subreddit, term);

        return new SubredditModel
        {
            Name = tmp.Data.Children.FirstOrDefault()?.Post.SubredditTitle ?? string.Empty,
            Image = GetSubredditImage(subreddit),
            Posts = from x in tmp.Data.Children select x.Post.Title
        };
    }

    /// <summary>
    /// Parse the image of the subreddit from the page
    /// </summary>
    /// <param name="subreddit">The Url to the subreddit</param>
    private static string? GetSubredditImage(string subreddit)
    {
        var doc = new HtmlWeb().Load(subreddit);
        // The banner is the first img element with any attribute whose value contains the styles
        // host, so the result depends on page order.
        var image = doc.DocumentNode.Descendants().FirstOrDefault(x => x.Name == "img" && x.Attributes.Any(t => t.Value.Contains("https://styles.redditmedia.com")));
        // The src value is HTML-decoded before it is returned, and the result is null when no such
        // image is found.
        return HttpUtility.HtmlDecode(image?.GetAttributeValue("src", ""));
    }

    /// <summary>
    /// Gets the base 'about' and post <see cref="SubredditWithHeaders"/> for the given subreddit
    /// </summary>
    public static async Task<SubredditWithHeaders> GetSubredditResponseAsync(string subreddit, RedditSearchTerm term = RedditSearchTerm.Month)
    {
        using var client = new HttpClient();

        var parameters = GetParameters(term);
        // Upvote is the one term that asks for the hot listing; every other term asks for top
        // posts over that term's time range.
        var requestString = term == RedditSearchTerm.Upvote ? HotSearch : TopSearch;

        var baseUrl = new Uri(subreddit).Append(requestString);
        foreach (var x in parameters) baseUrl = baseUrl.SetParameter(x.Key, x.Value);

        using var response = await client.GetAsync(baseUrl)
            .ConfigureAwait(false);

        return JsonSerializer.Deserialize<SubredditWithHeaders>(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Gets the parameters per Subreddit
    /// </summary>
    private static Dictionary<string,string> GetParameters(RedditSearchTerm term)
    {
        Dictionary<string, string> parameters = new()
        {
            { "limit", limit }
        };

        // The hot listing takes no time range, so for Upvote only the limit is sent and the "t"
        // parameter is left off.
        if (term == RedditSearchTerm.Upvote) return parameters;

        // The enum name is sent as written, so each term's name has to be a value the top listing
        // accepts for "t".
        parameters["t"] = term.ToString();
        return parameters;
    }
}
