/*
 * One page of search hits with a total count. Prev and Next are nullable, so either may be absent.
 */
namespace Zvooq
{
    public class SearchResult : ZvooqResponse
    {
        public int Total { get; set; }
        public TrackListItem[] TrackList { get; set; }
        public ReleaseResponse[] Release { get; set; }
        public int? Prev { get; set; }
        public int? Next { get; set; }
    }

    public class TrackListItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
