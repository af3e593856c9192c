using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.Enums;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// The statistics of a section's library: the top tiles count its playlists, albums, artists and tracks (the
/// section's tabs are read first), the bottom tiles what the transfer tracker counted; a bar plot of the tracks
/// of its items and a pie plot of its artists. The tiles are the first sub-tab, the plots the others.
/// </summary>
public class StatsSectionTabViewModel : StatsViewModelBase
{
    /// <summary>
    /// How many items the bar plot shows, and how many artists have their own pie slice (the rest share one).
    /// </summary>
    private const int BarsCount = 10;
    private const int SlicesCount = 6;

    private readonly SectionViewModelBase _section;
    private readonly StatsPlotContentTab _itemsPlot;
    private readonly StatsPlotContentTab _artistsPlot;

    public StatsSectionTabViewModel(SectionViewModelBase section)
    {
        _section = section;
        Service = section.ServiceInfo;
        _itemsPlot = new StatsPlotContentTab(Text("TracksPerItem"), PlotType.Bar);
        _artistsPlot = new StatsPlotContentTab(Text("TopArtists"), PlotType.Pie);
        TabNavigation.Tabs.Add(this);
        TabNavigation.Tabs.Add(_itemsPlot);
        TabNavigation.Tabs.Add(_artistsPlot);
        TabNavigation.SelectedTab = this;
    }

    public override async Task LoadAsync()
    {
        var library = await StatsLibrary.ReadAsync(_section, true);
        if (library.Items.Count == 0 && library.Errors.Count > 0)
        {
            throw new InvalidOperationException(string.Join(Environment.NewLine, library.Errors));
        }

        // A track that several items hold counts once.
        var tracks = library.Tracks.GroupBy(x => ((x.Title ?? string.Empty).Trim() + "\n" + (x.Artist ?? string.Empty).Trim()).ToLowerInvariant())
            .Select(x => x.First()).ToList();
        var artists = tracks.Select(x => x.Artist?.Trim()).Concat(library.Artists.Select(x => x.Title?.Trim()))
            .Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.OrdinalIgnoreCase).Count();
        TopTiles.Clear();
        TopTiles.Add(Tile("Playlists", library.Playlists.Count, _itemsPlot));
        TopTiles.Add(Tile("Albums", library.Albums.Count, _itemsPlot));
        TopTiles.Add(Tile("Artists", artists, _artistsPlot));
        TopTiles.Add(Tile("Tracks", tracks.Count, _artistsPlot));

        var tracker = Paths.TransferTracker.CreateOrReadJson(new Tracker()).Data ?? new Tracker();
        BottomTiles.Clear();
        BottomTiles.Add(Tile("Transfers", tracker.TransfersCount, pageKey: "ResultHistory"));
        BottomTiles.Add(Tile("TransferredTracks", tracker.TransferredTracksCount, pageKey: "ResultHistory"));
        BottomTiles.Add(Tile("TransferredHere", tracker.TracksByService?.GetValueOrDefault(_section.Name) ?? 0, pageKey: "ResultHistory"));

        _itemsPlot.Plot = new IxmeRenPlot
        {
            Title = _itemsPlot.Title, PlotType = PlotType.Bar, XLabel = Text("Items"), YLabel = Text("Tracks"),
            PlotData = Unique(library.Playlists.Concat<IxmeRenWithTracksBase>(library.Albums).Where(x => x.AllTracks.Count > 0)
                .OrderByDescending(x => x.AllTracks.Count)
                .Take(BarsCount).Select(x => (x.Title, (double)x.AllTracks.Count)))
        };
        var byArtist = tracks.Where(x => !string.IsNullOrWhiteSpace(x.Artist))
            .GroupBy(x => x.Artist.Trim(), StringComparer.OrdinalIgnoreCase)
            .OrderByDescending(x => x.Count()).ThenBy(x => x.Key).ToList();
        var slices = byArtist.Take(SlicesCount).Select(x => (x.Key, (double)x.Count())).ToList();
        var others = byArtist.Skip(SlicesCount).Sum(x => x.Count());
        if (others > 0)
        {
            slices.Add((Text("Other"), others));
        }

        _artistsPlot.Plot = new IxmeRenPlot { Title = _artistsPlot.Title, PlotType = PlotType.Pie, PlotData = Unique(slices) };
        foreach (var plot in new[] { _itemsPlot, _artistsPlot })
        {
            plot.EmptyText = Text("NoData");
            plot.IsLoaded = true;
        }
    }

    private static StatsTile Tile(string key, int value, TabViewModelBase plot = null, string pageKey = null) => new()
    {
        Title = Text(key), Value = value.ToString(), IconClass = key + "StatsTile", Tab = plot, PageKey = pageKey
    };

    /// <summary>
    /// The plot's values by caption; a caption that two items share gets a number.
    /// </summary>
    private static Dictionary<string, double> Unique(IEnumerable<(string Caption, double Value)> values)
    {
        var data = new Dictionary<string, double>();
        foreach (var (caption, value) in values)
        {
            var key = string.IsNullOrWhiteSpace(caption) ? "?" : caption;
            for (var i = 2; data.ContainsKey(key); i++)
            {
                key = $"{caption} ({i})";
            }

            data[key] = value;
        }

        return data;
    }

    private static string Text(string key) => LocalizationProvider.Localization["Stats." + key]?.ToString();
}
