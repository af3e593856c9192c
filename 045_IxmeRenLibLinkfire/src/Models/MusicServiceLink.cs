/*
 * One service entry, taken from an image's alt and longdesc attributes.
 */
namespace IxmeRen.Lib.Linkfire.Models;

public class MusicServiceLink
{
    public string Name { get; set; }
    public string Link { get; set; }
}
