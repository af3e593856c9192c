/*
 * Titles .mpl playlists with the bare file name, for example "Road Trip.mpl" becomes "Road Trip".
 */
using System.IO;
using IxmeRen.Lib.JRiverMediaCenter.Parsers.Base;

namespace IxmeRen.Lib.JRiverMediaCenter.Parsers;

public class JRiverMediaCenterMplParser : JRiverMediaCenterXmlParserBase
{
    public override string TitleBuilder(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }
}
