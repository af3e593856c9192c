namespace IxmeRen.Lib.Reddit.Enums;

/// <summary>
/// The range of a subreddit's listing: Upvote asks for the hot posts, the others for the top posts
/// of that time range (their names are sent as Reddit's "t" parameter).
/// </summary>
public enum RedditSearchTerm
{
    Hour,
    Day,
    Week,
    Month,
    Year,
    All,
    Upvote
}
