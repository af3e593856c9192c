/*
 * Rewrites a library track id into the URI form sent when adding a track to a saved queue.
 */
using System.Text.RegularExpressions;

namespace IxmeRen.Lib.Sonos.Helper;

public static class TrackIdConverter
{
    private const string AvTransportPrefix = "x-file-cifs";
    private const string DefaultPrefix = "S";

    public static string ToAvTransportId(string trackId)
    {
        var regex = new Regex(Regex.Escape(DefaultPrefix));
        // Only the first "S" is replaced, wherever it occurs; an id with no "S" is returned
        // unchanged.
        return regex.Replace(trackId, AvTransportPrefix, 1);
    }
}
