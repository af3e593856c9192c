/*
 * These are parsing options. When IsReadAbletonClips is set, LiveSetTrackParser reads arrangement
 * clips instead of track names.
 */
namespace IxmeRen.Lib.Ableton.Models;

public class AbletonSettings
{
    public bool IsReadAbletonClips { get; set; }
}
