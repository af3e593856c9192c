/*
 * Gives every parser one entry point: ParsePlaylists runs the subclass's IsContentValid and calls
 * ParsePlaylistsInternal only on success; otherwise it throws WrongFormatException carrying the
 * content.
 */
using System.Security;
using IxmeRen.Lib.VirtualDjFile.Interfaces;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Abstractions.Exceptions;

namespace IxmeRen.Lib.VirtualDjFile.Parsers.Base;

public abstract class VirtualDjFileParserBase : IVirtualDjFileParser
{
    protected abstract List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content);

    public abstract bool IsContentValid(string content);

    public List<VirtualDjPlaylist> ParsePlaylists(string path, string content)
    {
        if (!IsContentValid(content))
        {
            throw new WrongFormatException("The file was not exported from VirtualDJ", content);
        }
        
        return ParsePlaylistsInternal(path, content);
    }

    /// <summary>
    /// Strips the separator from both ends, then trims whitespace, including a trailing "\r", from
    /// each piece: "\na\r\nb\n" split on '\n' gives ["a", "b"].
    /// </summary>
    protected static string[] TrimAndSplit(string str, char ch) => 
        str.Trim(ch).Split(ch, StringSplitOptions.TrimEntries);
    
    /// <summary>
    /// Escapes &amp;, ' and " but leaves &lt; and &gt;, so the tags in the fragment still parse
    /// under one Root element.
    /// </summary>
    protected static string EscapeXml(string data) => "<Root>" +
                                                     data.Replace("&", "&amp;")
                                                         .Replace("'", "&apos;")
                                                         .Replace("\"", "&quot;") + "</Root>";
    
}
