namespace IxmeRen.Lib.Gaana.Models;

public class Track
{
  public string Id { get; set; }
  public string Title { get; set; }
  public string Artist { get; set; }
  public string Album { get; set; }
  /// <summary>
  /// "mm:ss".
  /// </summary>
  public string Duration { get; set; }
  public string Isrc { get; set; }
}
