using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Writers;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

/// <summary>
/// A CSV for djay Pro (062's DjayProWriter): a file is one playlist, a header line and a line per track; one that
/// exists gets the new tracks after its lines.
/// </summary>
public class DjayProSectionViewModel : DjSectionViewModel
{
    private const string Header = "Title,Artist,Album,Time";

    public DjayProSectionViewModel()
        : base("djay Pro CSV", new IxmeRenFileType("CSV for djay Pro", "csv"))
    {
    }

    protected override bool IsOnePlaylistPerFile => true;

    protected override Task WritePlaylistAsync(string path, string title, bool replace) =>
        replace || !File.Exists(path) ? File.WriteAllTextAsync(path, Header + Environment.NewLine) : Task.CompletedTask;

    protected override async Task AddTracksAsync(string path, string title, IReadOnlyList<(IxmeRenTrack Track, string Path)> tracks)
    {
        var writer = new DjayProWriter(await File.ReadAllLinesAsync(path));
        await writer.WriteInFile(path, tracks.Select(x => new TrackModel
        {
            Title = x.Track.Title, Artist = x.Track.Artist, Album = x.Track.Album, Duration = x.Track.Duration, Url = x.Path
        }).ToList());
    }

    protected override Task<IEnumerable<string>> ReadPlaylistsAsync(string path) =>
        Task.FromResult<IEnumerable<string>>(new[] { Path.GetFileNameWithoutExtension(path) });
}
