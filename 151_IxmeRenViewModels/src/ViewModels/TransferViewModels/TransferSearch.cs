using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Shared.SearchEngine;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// The search of a transfer's tracks at its destination: 028's track search (with its retries as the settings ask)
/// over the section's search, which keeps the candidates that the preset and the settings accept, best first; the
/// first becomes the found track, graded at the preset's accuracy. A destination that can't be searched (a DJ
/// program's file) takes the tracks as they are.
/// </summary>
public class TransferSearch
{
    private readonly SectionViewModelBase _destination;
    private readonly ITransferPresetProvider _preset;
    private readonly SectionTrackSearcher _searcher;
    private readonly TrackSearchAlgorithm _algorithm;

    public TransferSearch(SectionViewModelBase destination, ISettingsReader settings, ITransferPresetProvider preset)
    {
        _destination = destination;
        _preset = preset;
        _searcher = new SectionTrackSearcher(destination);
        _algorithm = new TrackSearchAlgorithm(_searcher, settings, preset, new SorterHelper(),
            new NonLatinSearchHelper(_searcher), new SortPriorityHelper(settings), IxmeRenLogger.Logger);
    }

    /// <summary>
    /// The search accuracy (0 to 100) of the preset: a broad preset's own, the exact preset's the highest.
    /// </summary>
    public uint Accuracy => _preset.TransferPreset is BroadTransferPreset broad ? broad.TransferAccuracy : 100;

    public async Task<TrackMatchResult> SearchAsync(IxmeRenTrack track, CancellationToken token)
    {
        var result = new TrackMatchResult(track);
        if (!_destination.CanSearch)
        {
            result.Candidates.Add(track);
        }
        else
        {
            var found = await _algorithm.TrackSearchAsync(track.ToTrack(), token);
            token.ThrowIfCancellationRequested();
            result.Candidates.AddRange(found.ResultItems.Select(_searcher.Original).Where(x => x != null).Distinct());
        }

        result.SearchedTrack = result.Candidates.FirstOrDefault();
        result.FoundTrack = result.SearchedTrack;
        result.Grade(Accuracy);
        return result;
    }

    /// <summary>
    /// The destination's tracks for a text typed by the user (the match page's manual search), as the section
    /// finds them.
    /// </summary>
    public Task<IReadOnlyList<IxmeRenTrack>> SearchTextAsync(string text, CancellationToken token) =>
        _destination.SearchTracksAsync(new IxmeRenTrack { Title = text }, token);

    /// <summary>
    /// 028's track searcher on a section: the section's search, its tracks handed on as the search engine's
    /// tracks and known again by them.
    /// </summary>
    private sealed class SectionTrackSearcher : ITrackSearcher
    {
        private readonly SectionViewModelBase _section;
        private readonly ConcurrentDictionary<ITrack, IxmeRenTrack> _originals = new();

        public SectionTrackSearcher(SectionViewModelBase section)
        {
            _section = section;
        }

        public IxmeRenTrack Original(ITrack track) => _originals.TryGetValue(track, out var original) ? original : null;

        public async Task<IEnumerable<ITrack>> SearchMusicItemAsync(ITrack item, CancellationToken token)
        {
            var tracks = await _section.SearchTracksAsync(item.ToIxmeRenTrack(), token);
            return tracks.Select(x =>
            {
                ITrack track = x.ToTrack();
                _originals[track] = x;
                return track;
            }).ToList();
        }

        public Task<IEnumerable<ITrack>> SearchMusicItemAsync(string searchCriteria, CancellationToken token) =>
            SearchMusicItemAsync(new Shared.SharedAbstractions.Models.Track { Title = searchCriteria }, token);
    }
}
