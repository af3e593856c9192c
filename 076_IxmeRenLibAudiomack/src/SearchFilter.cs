namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// Search options: the sort order ("relevance", "popular" or "recent"), verified artists only,
    /// and a genre key of <see cref="Audiomack.MusicGenres"/> (empty for all).
    /// </summary>
    public class SearchFilter
    {
        public string SortBy { get; set; } = "relevance";
        public bool OnlyVerified { get; set; }
        public string? Genre { get; set; }
    }
}
