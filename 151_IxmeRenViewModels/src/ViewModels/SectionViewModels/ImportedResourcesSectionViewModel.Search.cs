using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The search in what was imported (the global search): once a resource is imported, its tracks are searched.
/// </summary>
public abstract partial class ImportedResourcesSectionViewModel<T>
{
    public override bool CanSearch => _categories.Any(x => x.Category.ImportedResources.Count > 0);

    /// <summary>
    /// The imported tracks whose title, artist and album hold every word of the track's title, artist and album.
    /// </summary>
    public override async Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token)
    {
        var words = $"{track.Title} {track.Artist} {track.Album}".Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var library = await StatsLibrary.ReadAsync(this, true);
        return library.Tracks.Where(x => words.All(word => x.FullName.Contains(word, StringComparison.OrdinalIgnoreCase)))
            .DistinctBy(x => (x.Title, x.Artist, x.Album)).ToList();
    }
}
