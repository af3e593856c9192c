using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// What a transfer asks of its destination before it writes.
/// </summary>
public abstract partial class SectionViewModelBase
{
    /// <summary>
    /// The choice that the destination needs before a transfer writes to it (a Plex managed account and server, a
    /// Sonos speaker, how a DJ program's file is written), on the destination's own pages. True when the transfer
    /// can go on; false when the user went back from a page.
    /// </summary>
    public virtual Task<bool> PrepareDestinationAsync() => Task.FromResult(true);

    /// <summary>
    /// True when a transfer writes the source's tracks to the section as they are, without searching them there (a
    /// file, a DJ program's file): by default where the section can't be searched.
    /// </summary>
    public virtual bool WritesTracksAsTheyAre => !CanSearch;
}
