/*
 * An artist item carrying the tracks attributed to it.
 */
namespace IxmeRen.Lib.Emby.Core.Models;

public class Artist: ItemWithTracks
{
}
