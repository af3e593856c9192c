using System.Linq;
using System.Xml;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class XmlPreparer
    {
        // https://stackoverflow.com/a/18624001
        public static string PrepareString(string str) => new(str.Where(XmlConvert.IsXmlChar).ToArray());
    }
}
