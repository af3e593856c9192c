using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// What the section's client can do with the library, as the transfer, the commands and the global search
/// ask for it. A section tells what its client can (the Can... members) and overrides what it can; the others
/// are not offered.
/// </summary>
public abstract partial class SectionViewModelBase
{
    /// <summary>
    /// True when the service can be searched for tracks (a transfer's destination, the global search).
    /// </summary>
    public virtual bool CanSearch => false;

    /// <summary>
    /// The service's tracks that answer a track's title, artist and album, best first.
    /// </summary>
    public virtual Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        Task.FromResult<IReadOnlyList<IxmeRenTrack>>(Array.Empty<IxmeRenTrack>());

    /// <summary>
    /// True when the service can take new playlists (a transfer's destination, the commands that create one).
    /// </summary>
    public virtual bool CanCreatePlaylist => false;

    /// <summary>
    /// Creates an empty playlist on the service and gives it.
    /// </summary>
    public virtual Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't create playlists.");

    /// <summary>
    /// Adds tracks (found on this service) to one of its playlists.
    /// </summary>
    public virtual Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't add tracks to playlists.");

    /// <summary>
    /// The service's playlists that tracks can be added to (the transfer's choice of an existing playlist).
    /// </summary>
    public virtual Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
        Task.FromResult(Enumerable.Empty<IxmeRenPlayList>());
}
