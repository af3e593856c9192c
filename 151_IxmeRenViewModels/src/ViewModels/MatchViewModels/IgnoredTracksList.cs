using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxmeRen.Abstractions;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The tracks that the user ignores, kept in a file (Paths.IgnoredTracks): a transfer skips them (its result lists
/// them as ignored) until the user takes them off the list in the manage-ignored window.
/// </summary>
public class IgnoredTracksList
{
    private readonly string _path;

    public IgnoredTracksList(string path)
    {
        _path = path;
        Tracks = File.Exists(path) ? DataReadWriter.Load<List<ResultTrack>>(path) ?? new() : new();
    }

    public List<ResultTrack> Tracks { get; }

    public bool Contains(IxmeRenTrack track) => Tracks.Any(x => x.IsSame(track));

    public void Add(IEnumerable<IxmeRenTrack> tracks)
    {
        Tracks.AddRange(tracks.Where(x => !Contains(x)).Select(x => ResultTrack.From(x)));
        DataReadWriter.Save(_path, Tracks);
    }

    public void Remove(IEnumerable<IxmeRenTrack> tracks)
    {
        var removed = tracks.ToList();
        Tracks.RemoveAll(x => removed.Any(x.IsSame));
        DataReadWriter.Save(_path, Tracks);
    }
}
