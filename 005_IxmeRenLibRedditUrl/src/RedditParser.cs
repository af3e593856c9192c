/*
 * Fetches a post's comments.json over HTTP and maps it to a RedditEntity. ParseReddit reads the
 * post from the first listing's first child and the comment tree from the last listing.
 * ParsePostComments then flattens that tree depth-first into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeRen.Lib.RedditUrl.Models;
using IxmeRen.Lib.RedditUrl.Models.JsonEntities;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.RedditUrl;

public class RedditParser
{
    private const string CommentsSegment = "comments.json";

    public static async Task<RedditEntity> ParseReddit(string url)
    {
        using var client = new HttpClient();
        var commentsUri = new Uri(url).Append(CommentsSegment);

        var content = await client.GetStringAsync(commentsUri);

        var threadInfos = JsonSerializer.Deserialize<IEnumerable<ThreadInfo>>(content);

        // First throws if the response has no listings or the first listing has no children.
        var post = threadInfos.First().Data.Children.First().Info;
        var comments = threadInfos.Last().Data.Children;

        return new RedditEntity(post) { Comments = ParsePostComments(comments) };
    }


    private static ICollection<RedditComment> ParsePostComments(IEnumerable<Child> items)
    {
        var redditComments = new List<RedditComment>();
        // Pre-order flattening: each comment comes before its replies, so comment A with reply B,
        // followed by comment D, yields A, B, D.
        foreach (var item in items)
        {
            redditComments.Add(new RedditComment { Title = item.Info.Comment });

            if (item.Info.Replies != null)
            {
                redditComments.AddRange(ParsePostComments(item.Info.Replies.Data.Children));
            }
        }

        return redditComments;
    }
}
