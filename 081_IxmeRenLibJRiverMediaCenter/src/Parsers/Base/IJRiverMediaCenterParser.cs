/*
 * Contract for turning a file's content and its path into a playlist.
 */
using IxmeRen.Lib.JRiverMediaCenter.Models;

namespace IxmeRen.Lib.JRiverMediaCenter.Parsers.Base;

public interface IJRiverMediaCenterParser
{
  public JRiverMediaCenterPlaylist GetPlaylist(string content, string path);
}
