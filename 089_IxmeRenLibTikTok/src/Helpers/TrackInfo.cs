namespace IxmeRen.Lib.TikTok.Helpers;

/// <summary>
/// One song of a TikTok chart page: its rank, artist and title (see <see cref="Constants.Selectors"/>).
/// </summary>
public class TrackInfo
{
    public string Id { get; set; }
    public string Artist { get; set; }
    public string Title { get; set; }
}
