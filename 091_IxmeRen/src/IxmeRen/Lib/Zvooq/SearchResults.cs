/*
 * Shapes a paged search result: total count, track id and title pairs, releases, and nullable
 * previous and next page markers.
 */
namespace IxmeRen.Lib.Zvooq;

public class SearchResult
{
    public int Total { get; set; }
    public TrackListItem[] TrackList { get; set; }
    public Release[] Release { get; set; }
    public int? Prev { get; set; }
    public int? Next { get; set; }
}

public class TrackListItem
{
    public int Id { get; set; }
    public string Title { get; set; }
}
