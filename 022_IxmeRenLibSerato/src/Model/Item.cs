namespace IxmeRen.Lib.Serato.Model;

/// <summary>
/// One track of a Serato playlist page.
/// </summary>
public class Item
{
    public string Id { get; set; }
    public string Timestamp { get; set; }
    public string Tracktime { get; set; }
    public string TrackName { get; set; }
    public string TrackArtist { get; set; }
}
