using IxmeRen.Lib.JRiverMediaCenter.Models.Base;

namespace IxmeRen.Lib.JRiverMediaCenter.Models;

/// <summary>
/// An audio item of a JRiver Media Center playlist or library; fields missing in the file stay null.
/// </summary>
public class JRiverMediaCenterTrack : JRiverMediaCenterItem
{
  public string? Artist { get; set; }
  public string? Album { get; set; }
  public string? Genre { get; set; }

  /// <summary>
  /// "mm:ss", as TimeConverter formats the file's duration in seconds.
  /// </summary>
  public string Duration { get; set; }
}
