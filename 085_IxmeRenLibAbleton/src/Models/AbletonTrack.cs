/*
 * An ATL track extended with loop times, a sample file path and warp markers. Parsers fill it
 * either from XML nodes or from tags read from an audio file.
 */
namespace IxmeRen.Lib.Ableton.Models;

public class AbletonTrack : ATL.Track
{
    public AbletonTrack()
    {
    }

    public AbletonTrack(ATL.Track mp3Track)
    {
        Title = mp3Track.Title;
        // FilePath takes the ATL track's Path, which is the audio file that was read.
        FilePath = mp3Track.Path;
        Album = mp3Track.Album;
        Artist = mp3Track.Artist;
    }

    public double StartTime { get; set; }
    public double EndTime { get; set; }

    public string? FilePath { get; set; } = null!;

    public List<AbletonWarpMarker> WarpMarkers { get; } = new();
}
