namespace IxmeRen.Lib.Subreddit.Models;

/// <summary>
/// A Representation of a Subreddit
/// </summary>
public class SubredditModel
{
    /// <summary>
    /// The Name of the subreddit
    /// </summary>
    public string? Name { get; set; }
    
    /// <summary>
    /// The Image of the Subreddit
    /// </summary>
    public string? Image { get; set; }
    
    /// <summary>
    /// The Posts contained in the Subreddit
    /// </summary>
    public IEnumerable<string> Posts { get; set; }
}
