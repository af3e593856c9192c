using System.Collections.Generic;

namespace IxmeRen.Lib.Gaana.Models;

public class Playlist
{
  public string Id { get; set; }
  public string Title { get; set; }
  public List<Track> Tracks { get; set; } = new();
}
