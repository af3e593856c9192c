/*
 * Holds one playlist's title and its parsed tracks, in page order.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Trtdinle;

public class TrtdinlePlaylist
{
    public string Title { get; set; }

    public List<TrtdinleSong> AllTracks { get; set; }
}
