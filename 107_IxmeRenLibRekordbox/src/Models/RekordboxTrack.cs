/*
 * Track data. Path holds a file system path when callers build the track, but the Location URL
 * when GetCollection reads it.
 */
namespace IxmeRen.Lib.Rekordbox.Models;

public class RekordboxTrack : RekordboxItem
{
    public string Artist { get; set; } = string.Empty;
    public string Album { get; set; } = string.Empty;
    public string Bpm { get; set; } = string.Empty;
    public string BitRate { get; set; } = string.Empty;
    public string SampleRate { get; set; } = string.Empty;
    public string Path { get; set; }
    /// <summary>
    /// Written as TotalTime with invariant culture; GetCollection does not read it back.
    /// </summary>
    public double Duration { get; set; }
    public List<RekordboxHotCue> HotCues { get; set; } = new();

    public RekordboxTrack(string id, string title, string path) : base(id,title)
    {
        Path = path;
    }
}
