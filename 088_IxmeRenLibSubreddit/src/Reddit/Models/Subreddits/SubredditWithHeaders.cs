using Newtonsoft.Json;

namespace IxmeRen.Lib.Reddit.Models.Subreddits;

/// <summary>
/// A subreddit's listing (hot.json / top.json): the posts under data.children.
/// </summary>
public class SubredditWithHeaders
{
    [JsonProperty("data")]
    public SubredditListingData Data { get; set; }
}

public class SubredditListingData
{
    [JsonProperty("children")]
    public List<SubredditChild> Children { get; set; }
}

public class SubredditChild
{
    [JsonProperty("data")]
    public SubredditPost Post { get; set; }
}

public class SubredditPost
{
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// The name of the subreddit the post belongs to.
    /// </summary>
    [JsonProperty("subreddit")]
    public string SubredditTitle { get; set; }
}
