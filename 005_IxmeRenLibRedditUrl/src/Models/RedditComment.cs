/*
 * Flattened comment text; Title receives a comment's body, not a post title.
 */
namespace IxmeRen.Lib.RedditUrl.Models;

public class RedditComment
{
    public string Title { get; set; }
}
