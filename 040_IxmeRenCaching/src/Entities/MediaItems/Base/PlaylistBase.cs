using IxmeRen.Caching.Entities.Abstract;
using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Caching.Entities.MediaItems.Base;

public abstract class PlaylistBase : MediaItemBase
{
    /// <summary>
    /// Stored as its name (string conversion), so reordering the enum keeps cached rows valid.
    /// </summary>
    public PlaylistOwnership Ownership { get; set; }
}
