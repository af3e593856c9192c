using System.Collections.Generic;

namespace IxmeRen.Lib.Gaana.Models;

public class Album
{
  public string Id { get; set; }
  public string Title { get; set; }
  public string Artist { get; set; }
  public List<Track> Tracks { get; set; } = new();
}
