/*
 * Handles .xml files; every result is titled "Library" whatever the path.
 */
using IxmeRen.Lib.JRiverMediaCenter.Parsers.Base;

namespace IxmeRen.Lib.JRiverMediaCenter.Parsers;

public class JRiverMediaCenterXmlParser : JRiverMediaCenterXmlParserBase
{
  public override string TitleBuilder(string path)
  {
    return "Library";
  }
}
