namespace IxmeRen.Lib.YoutubeMusic.Models;

/// <summary>
/// One channel of the signed-in account, as listed by the account switcher. PageId and
/// DatasyncIdToken are what switching to the channel sets on the user data.
/// </summary>
public class YouTubeChannel
{
    public string Title { get; set; }
    public string Email { get; set; }
    public string PageId { get; set; }
    public string DatasyncIdToken { get; set; }

    public override string ToString() => Title;
}
