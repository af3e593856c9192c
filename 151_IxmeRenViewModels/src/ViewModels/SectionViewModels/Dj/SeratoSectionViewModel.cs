using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.SeratoDj.Models;
using IxmeRen.Lib.SeratoDj.Parsers;
using IxmeRen.Lib.SeratoDj.Writers;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// Serato's crates (027's CrateWriter): a crate is one playlist, named after its file; a crate that exists keeps its
/// tracks (read with 027's ChunkParser) and gets the new ones after them.
/// </summary>
public class SeratoSectionViewModel : DjSectionViewModel
{
    private readonly CrateWriter _writer = new();

    public SeratoSectionViewModel()
        : base("Serato crate", new IxmeRenFileType("Serato crate", "crate"))
    {
    }

    protected override bool IsOnePlaylistPerFile => true;

    protected override Task WritePlaylistAsync(string path, string title, bool replace)
    {
        if (replace || !File.Exists(path))
        {
            _writer.CreateCrate(new List<Track>(), path);
        }

        return Task.CompletedTask;
    }

    protected override async Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        var paths = (await ReadCrateAsync(path)).Concat(tracks.Select(x => x.Path));
        _writer.CreateCrate(paths.Select(x => new Track { Path = x }).ToList(), path);
    }

    protected override Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        Task.FromResult<IEnumerable<string>>(new[] { Path.GetFileNameWithoutExtension(path) });

    /// <summary>
    /// The paths of the crate's tracks: the ptrk of each otrk chunk.
    /// </summary>
    public static async Task<List<string>> ReadCrateAsync(string path)
    {
        var bytes = await File.ReadAllBytesAsync(path);
        return (await ChunkParser.ParseChunkArray(bytes, 0, bytes.Length))
            .Where(x => x.Tag == "otrk")
            .SelectMany(x => x.Children.Where(y => y.Tag == "ptrk").Select(y => y.RawData))
            .ToList();
    }
}
