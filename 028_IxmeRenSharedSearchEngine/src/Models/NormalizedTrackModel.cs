/*
 * Prepares an original track and a search-result track for comparison by normalizing their titles,
 * artists and albums in pairs through StringNormalization. A null track or field becomes an empty
 * string. Titles lose redundant words, and the ClearWhiteSpaces flag strips whitespace from titles
 * and artists before normalizing.
 */
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Models;

internal class NormalizedTrackModel : INormalizedSearchItem<ITrack>
{
    public ITrack OriginalItem { get; }
    
    public ITrack SearchResultItem { get; }

    public SortTracksExtension SortExtension { get; }

    public Sentence ResultTitle { get; set; }

    public Sentence MaskTitle { get; set; }

    public Sentence ResultArtist  { get; set; }

    public Sentence MaskArtist { get; set; }

    public Sentence ResultAlbum { get; set; }

    public Sentence MaskAlbum { get; set; }

    public NormalizedTrackModel(ITrack originalTrack, ITrack searchResultTrack, SortTracksExtension sortExtension)
    {
        OriginalItem = originalTrack;
        SearchResultItem = searchResultTrack;
        SortExtension = sortExtension;

        // A null track or a null title both fall back to empty, so a missing side still produces
        // sentences that can be compared.
        var searchResultTitle = searchResultTrack?.Title ?? string.Empty;
        searchResultTitle = SearchHelper.RemoveRedundantWords(searchResultTitle);

        var originalTitle = originalTrack?.Title ?? string.Empty;
        originalTitle = SearchHelper.RemoveRedundantWords(originalTitle);

        var resultArtist = searchResultTrack?.Artist ?? string.Empty;
        var originalArtist = originalTrack?.Artist ?? string.Empty;

        var resultAlbum = searchResultTrack?.Album ?? string.Empty;
        var originalAlbum = originalTrack?.Album ?? string.Empty;

        // Albums are left out of this step, so they keep their spaces even when the flag is set.
        if (sortExtension.HasFlag(SortTracksExtension.ClearWhiteSpaces))
        {
            searchResultTitle = searchResultTitle.RemoveWhiteSpaces();
            originalTitle = originalTitle.RemoveWhiteSpaces();
            resultArtist = resultArtist.RemoveWhiteSpaces();
            originalArtist = originalArtist.RemoveWhiteSpaces();
        }

        (ResultTitle, MaskTitle) = StringNormalization.Normalize(searchResultTitle, originalTitle);
        (ResultArtist, MaskArtist) = StringNormalization.Normalize(resultArtist, originalArtist);
        (ResultAlbum, MaskAlbum) = StringNormalization.Normalize(resultAlbum, originalAlbum);
    }
}
