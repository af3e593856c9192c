using System.Collections.Generic;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Shared.SearchEngine;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// A desired track and the track found for it, with how well each characteristic matches and the
/// grade of the match as a whole. A characteristic is Excellent when it is the same, Good when the search engine
/// finds it equal at the search accuracy (a title without its version words, one of several artists), Normal when it
/// is fuzzily equal at that accuracy, else Bad. The match is Excellent when title, artist and album are the same,
/// Good when title and artist are, Normal when they differ slightly, Bad when the track may be another one.
/// </summary>
public class TrackMatchResult : ReactiveObject
{
    private IxmeRenTrack _foundTrack;
    private SearchResultGradeCategory _globalCategory;
    private bool _isRemoved;

    public TrackMatchResult(IxmeRenTrack desiredTrack)
    {
        DesiredTrack = desiredTrack;
    }

    public IxmeRenTrack DesiredTrack { get; }

    public IxmeRenTrack FoundTrack
    {
        get => _foundTrack;
        set
        {
            this.RaiseAndSetIfChanged(ref _foundTrack, value);
            this.RaisePropertyChanged(nameof(IsFound));
            this.RaisePropertyChanged(nameof(StatusText));
            this.RaisePropertyChanged(nameof(StatusClass));
        }
    }

    /// <summary>
    /// The track that the search found first (a reset of the match brings it back).
    /// </summary>
    public IxmeRenTrack SearchedTrack { get; set; }

    /// <summary>
    /// What the destination's search found for the track, best first.
    /// </summary>
    public List<IxmeRenTrack> Candidates { get; } = new();

    public bool IsFound => FoundTrack != null;

    /// <summary>
    /// True for a track on the user's ignored list: it is neither searched nor transferred.
    /// </summary>
    public bool IsIgnored { get; set; }

    /// <summary>
    /// True once the user took the track out of the match (it is not transferred).
    /// </summary>
    public bool IsRemoved
    {
        get => _isRemoved;
        set => this.RaiseAndSetIfChanged(ref _isRemoved, value);
    }

    /// <summary>
    /// Grade of the title.
    /// </summary>
    public SearchResultGradeCategory SearchResultGradeCategory { get; set; }

    public SearchResultGradeCategory ArtistGradeCategory { get; set; }

    public SearchResultGradeCategory AlbumGradeCategory { get; set; }

    public SearchResultGradeCategory DurationGradeCategory { get; set; }

    /// <summary>
    /// Grade of the match as a whole; the status column shows it.
    /// </summary>
    public SearchResultGradeCategory GlobalCategory
    {
        get => _globalCategory;
        set
        {
            this.RaiseAndSetIfChanged(ref _globalCategory, value);
            this.RaisePropertyChanged(nameof(StatusText));
            this.RaisePropertyChanged(nameof(StatusClass));
        }
    }

    public string StatusText => !IsFound ? LocalizationProvider.Localization.NotFound : GlobalCategory switch
    {
        SearchResultGradeCategory.Excellent => LocalizationProvider.CurrentLocalization.Excellent,
        SearchResultGradeCategory.Good => LocalizationProvider.CurrentLocalization.Good,
        SearchResultGradeCategory.Normal => LocalizationProvider.CurrentLocalization.Normal,
        SearchResultGradeCategory.Bad => LocalizationProvider.CurrentLocalization.Bad,
        _ => GlobalCategory.ToString()
    };

    /// <summary>
    /// Style class of the status text.
    /// </summary>
    public string StatusClass => IsFound ? GlobalCategory.ToString() : nameof(MatchSearchStatus.NotFound);

    /// <summary>
    /// True when the track goes with the transfer: found, kept in the match and graded at least as well as the
    /// lowest grade that the transfer takes.
    /// </summary>
    public bool IsAccepted(SearchResultFilterCategory lowest) =>
        IsFound && !IsRemoved && !IsIgnored && (int)GlobalCategory <= (int)lowest;

    /// <summary>
    /// Grades the found track against the desired one at the search accuracy (0 to 100).
    /// </summary>
    public void Grade(uint accuracy)
    {
        if (!IsFound)
        {
            return;
        }

        var desired = DesiredTrack.ToTrack();
        var found = FoundTrack.ToTrack();
        SearchResultGradeCategory title;
        if (Normalized(desired.Title) == Normalized(found.Title))
        {
            title = SearchResultGradeCategory.Excellent;
        }
        else
        {
            Shared.SearchEngine.Helpers.SortPriorityHelper.SetTrackCleanTitleAndAlbum(desired);
            Shared.SearchEngine.Helpers.SortPriorityHelper.SetTrackCleanTitleAndAlbum(found);
            title = MusicItemsEquality.IsTracksEqualByTitle(desired, found)
                ? SearchResultGradeCategory.Good
                : GradeOf(desired.Title, found.Title, accuracy);
        }

        var artist = Normalized(desired.Artist) == Normalized(found.Artist)
            ? SearchResultGradeCategory.Excellent
            : MusicItemsEquality.IsTracksEqualByArtists(desired, found)
                ? SearchResultGradeCategory.Good
                : GradeOf(desired.Artist, found.Artist, accuracy);
        var album = GradeOf(desired.Album, found.Album, accuracy);
        var duration = StringSimilarity.CalculateDurationValue(desired.Duration, found.Duration) switch
        {
            >= 0.95m => SearchResultGradeCategory.Excellent,
            >= 0.75m => SearchResultGradeCategory.Good,
            >= 0.5m => SearchResultGradeCategory.Normal,
            _ => SearchResultGradeCategory.Bad
        };

        SearchResultGradeCategory = title;
        ArtistGradeCategory = artist;
        AlbumGradeCategory = album;
        DurationGradeCategory = duration;
        var titleAndArtist = (SearchResultGradeCategory)System.Math.Max((int)title, (int)artist);
        GlobalCategory = titleAndArtist switch
        {
            SearchResultGradeCategory.Excellent when album == SearchResultGradeCategory.Excellent => SearchResultGradeCategory.Excellent,
            SearchResultGradeCategory.Excellent => SearchResultGradeCategory.Good,
            SearchResultGradeCategory.Good => SearchResultGradeCategory.Normal,
            _ => titleAndArtist
        };
        this.RaisePropertyChanged(nameof(SearchResultGradeCategory));
        this.RaisePropertyChanged(nameof(ArtistGradeCategory));
        this.RaisePropertyChanged(nameof(AlbumGradeCategory));
        this.RaisePropertyChanged(nameof(DurationGradeCategory));
    }

    /// <summary>
    /// One characteristic: the same, equal as the sorter takes it at the accuracy, fuzzily equal, or not.
    /// </summary>
    public static SearchResultGradeCategory GradeOf(string desired, string found, uint accuracy)
    {
        if (Normalized(desired) == Normalized(found))
        {
            return SearchResultGradeCategory.Excellent;
        }

        if (string.IsNullOrWhiteSpace(desired) || string.IsNullOrWhiteSpace(found))
        {
            return SearchResultGradeCategory.Bad;
        }

        if (FuzzyStringSimilarity.IsStringsCommonEqual(desired, found, accuracy))
        {
            return SearchResultGradeCategory.Good;
        }

        return FuzzyStringSimilarity.IsFuzzyEqual(desired, found, accuracy) || FuzzyStringSimilarity.IsCommonEqual(desired, found, accuracy)
            ? SearchResultGradeCategory.Normal
            : SearchResultGradeCategory.Bad;
    }

    private static string Normalized(string text) => StringNormalization.Normalize(text ?? string.Empty);
}
