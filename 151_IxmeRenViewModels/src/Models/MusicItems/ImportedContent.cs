using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.ViewModels.Models.MusicItems;

/// <summary>
/// What a file or a web page gave when it was read: its playlists, albums, artists and tracks, each as the
/// views list them. A file section shows each kind in the tab of that kind.
/// </summary>
public class ImportedContent
{
    public List<IxmeRenPlayList> Playlists { get; } = new();
    public List<IxmeRenAlbum> Albums { get; } = new();
    public List<IxmeRenArtist> Artists { get; } = new();
    public List<IxmeRenTrack> Tracks { get; } = new();

    public bool IsEmpty => Playlists.Count == 0 && Albums.Count == 0 && Artists.Count == 0 && Tracks.Count == 0;

    /// <summary>
    /// Every track that the content holds, in its items and loose.
    /// </summary>
    public IEnumerable<IxmeRenTrack> AllTracks => Playlists.SelectMany(x => x.AllTracks)
        .Concat(Albums.SelectMany(x => x.AllTracks)).Concat(Artists.SelectMany(x => x.AllTracks)).Concat(Tracks);
}
