/*
 * The result of GetPlaylistAsync, pairing the channel details with its distinct tracks other than
 * those titled "sweeper".
 */
using System.Collections.Generic;
using IxmeRen.Lib.AccuRadioUrl.Models.ResponseModels;

namespace IxmeRen.Lib.AccuRadioUrl.Models;

public class Playlist
{
    public List<Track> Tracks { get; set; }
    public PlaylistDetails PlaylistDetails { get; set; }
}
