/*
 * Holds the channel name, the creator and the songs gathered from every page.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.XmPlaylist;

public class XmPlaylistPlaylist
{
    public string Title { get; set; }
    public string Creator { get; set; }

    public List<XmPlaylistSong> Songs { get; set; }
}
