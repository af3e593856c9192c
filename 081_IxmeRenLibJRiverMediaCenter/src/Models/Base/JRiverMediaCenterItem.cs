/*
 * Base holding the required title and path shared by media items.
 */
namespace IxmeRen.Lib.JRiverMediaCenter.Models.Base;

public abstract class JRiverMediaCenterItem
{
  public required string Title { get; set; }
  public required string Path { get; set; }
}
