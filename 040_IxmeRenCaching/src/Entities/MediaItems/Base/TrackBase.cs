/*
 * A cached track's artist and album names, kept as plain text.
 */
using IxmeRen.Caching.Entities.Abstract;

namespace IxmeRen.Caching.Entities.MediaItems.Base;

public abstract class TrackBase : MediaItemBase
{
    public string Artist { get; set; }
    public string Album { get; set; }
}
