/*
 * Header texts the parser matches exactly in row one; artist comes from the Album Artist column.
 */
namespace IxmeRen.Lib.Roon.Parser
{
    public static class CellRoonType
    {
        public const string Artist = "Album Artist";
        public const string AlbumName = "Album";
        public const string Path = "Path";
        public const string Title = "Title";
    }
}
