/*
 * Maps a file extension to the parser that handles it, creating a new parser on every call.
 */
using IxmeRen.Lib.JRiverMediaCenter.Exceptions;
using IxmeRen.Lib.JRiverMediaCenter.Parsers;
using IxmeRen.Lib.JRiverMediaCenter.Parsers.Base;

namespace IxmeRen.Lib.JRiverMediaCenter.Factories;

public static class JRiverMediaCenterParserFactory
{
  public static IJRiverMediaCenterParser GetParser(string extension)
  {
    // Matching is exact and case-sensitive, so ".XML", or "xml" without the dot, falls through to
    // the throw.
    return extension switch
    {
      ".xml" => new JRiverMediaCenterXmlParser(),
      ".mpl" => new JRiverMediaCenterMplParser(),
      _ => throw new JRiverMediaCenterParserNotFoundException(extension)
    };
  }
}
