/*
 * Removes characters that XML does not allow, keeping each one XmlConvert.IsXmlChar accepts plus
 * both halves of any valid surrogate pair.
 */
using System.Linq;
using System.Xml;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class XmlPreparer
    {
        // https://stackoverflow.com/a/18624001
        public static string PrepareString(string str) => new(str.Where((c, i) => XmlConvert.IsXmlChar(c) || IsSurrogatePairPart(str, i)).ToArray());

        /// <summary>
        /// Tests the char as the high half with the next one, or as the low half with the previous
        /// one; IsXmlSurrogatePair takes the low half first.
        /// </summary>
        private static bool IsSurrogatePairPart(string str, int i) =>
            (i + 1 < str.Length && XmlConvert.IsXmlSurrogatePair(str[i + 1], str[i])) ||
            (i > 0 && XmlConvert.IsXmlSurrogatePair(str[i], str[i - 1]));
    }
}
