using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// A desired track and the track found for it, with how well each characteristic matches and the
/// grade of the match as a whole.
/// </summary>
public class TrackMatchResult : ReactiveObject
{
    private IxmeRenTrack _foundTrack;
    private SearchResultGradeCategory _globalCategory;

    public TrackMatchResult(IxmeRenTrack desiredTrack)
    {
        DesiredTrack = desiredTrack;
    }

    public IxmeRenTrack DesiredTrack { get; }

    public IxmeRenTrack FoundTrack
    {
        get => _foundTrack;
        set => this.RaiseAndSetIfChanged(ref _foundTrack, value);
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

    public string StatusText => GlobalCategory switch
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
    public string StatusClass => GlobalCategory.ToString();
}
