/*
 * Pairs an original album with a search-result album and keeps their titles normalized as a pair.
 */
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Models;

internal class NormalizedAlbumModel : INormalizedSearchItem<IAlbum>
{
    public IAlbum OriginalItem { get; }

    public IAlbum SearchResultItem { get; }

    public Sentence ResultTitle { get; set; }

    public Sentence MaskTitle { get; set; }

    /// <summary>
    /// StringNormalization normalizes both titles in one call, result first and original second.
    /// Unlike tracks, titles get no redundant-word or whitespace cleanup beforehand.
    /// </summary>
    public NormalizedAlbumModel(IAlbum originalAlbum, IAlbum searchResultAlbum)
    {
        OriginalItem = originalAlbum;
        SearchResultItem = searchResultAlbum;

        (ResultTitle, MaskTitle) = StringNormalization.Normalize(searchResultAlbum.Title, originalAlbum.Title);
    }
}
