/*
 * A playlist with its title, its path and its tracks, which start empty.
 */
using IxmeRen.Lib.JRiverMediaCenter.Models.Base;

namespace IxmeRen.Lib.JRiverMediaCenter.Models;

public class JRiverMediaCenterPlaylist : JRiverMediaCenterItem
{
  public List<JRiverMediaCenterTrack> Tracks { get; set; } = [];
}
