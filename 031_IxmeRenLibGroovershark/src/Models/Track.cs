/*
 * One track's artist and title, as read from a page caption block.
 */
namespace IxmeRen.Lib.Groovershark.Models;

public class Track
{
    public string Artist { get; set; }
    public string Title { get; set; }
}
