namespace IxmeRen.Lib.Gaana.Models;

public class Artist
{
  public string Id { get; set; }
  public string Name { get; set; }
}
