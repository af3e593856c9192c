/*
 * Each method reads or writes the whole .smpl file as text through SamsungParser; a file is one
 * playlist, and its title is the only playlist name it lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.SamsungMusic;
using IxmeRen.Lib.SamsungMusic.Models;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// Samsung Music's playlist file (.smpl, 072's SamsungParser): a file is one playlist; one that exists keeps its
/// tracks and gets the new ones after them.
/// </summary>
public class SamsungMusicSectionViewModel : DjSectionViewModel
{
    public SamsungMusicSectionViewModel()
        : base("Samsung Music .smpl", new IxmeRenFileType("Samsung Music playlist", "smpl"))
    {
    }

    protected override bool IsOnePlaylistPerFile => true;

    /// <summary>
    /// Without replace, an existing file is left as it is, title and tracks included; otherwise the
    /// file is overwritten with an empty playlist.
    /// </summary>
    protected override Task WritePlaylistAsync(string path, string title, bool replace) =>
        replace || !File.Exists(path)
            ? File.WriteAllTextAsync(path, SamsungParser.ToText(new SamsungPlaylist { Title = title, Tracks = new List<SamsungTrack>() }))
            : Task.CompletedTask;

    protected override async Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        // The whole playlist is parsed, extended and written back, and only the title, artist and
        // path of each new track are stored.
        var playlist = SamsungParser.ParsePlaylist(path, await File.ReadAllTextAsync(path));
        // A parsed playlist may have no track list; one is created so AddRange works.
        playlist.Tracks ??= new List<SamsungTrack>();
        playlist.Tracks.AddRange(tracks.Select(x => new SamsungTrack { Title = x.Track.Title, Artist = x.Track.Artist, Path = x.Path }));
        await File.WriteAllTextAsync(path, SamsungParser.ToText(playlist));
    }

    protected override async Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        new[] { SamsungParser.ParsePlaylist(path, await File.ReadAllTextAsync(path)).Title };
}
