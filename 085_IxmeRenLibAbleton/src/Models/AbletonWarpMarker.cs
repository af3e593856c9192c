/*
 * One warp marker, kept as the raw SecTime and BeatTime attribute strings. The JSON constructor
 * takes them in that order.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Ableton.Models;

public class AbletonWarpMarker
{
    [JsonConstructor]
    public AbletonWarpMarker(string secTime, string beatTime)
    {
        SecTime = secTime;
        BeatTime = beatTime;
    }

    public string BeatTime { get; set; }
    public string SecTime { get; set; }
}
