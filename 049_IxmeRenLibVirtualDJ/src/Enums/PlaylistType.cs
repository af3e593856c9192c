/*
 * Selects which charts-page cloudlist section a playlist listing reads.
 */
namespace IxmeRen.Lib.VirtualDJ.Enums;

public enum PlaylistType
{
    Cloudlists,
    Subscriptions
}
