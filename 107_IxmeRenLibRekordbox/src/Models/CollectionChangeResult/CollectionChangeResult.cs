/*
 * Outcome of adding tracks to a collection: the keys of the affected tracks and the path the
 * document was saved to.
 */
namespace IxmeRen.Lib.Rekordbox.Models.CollectionChangeResult;

public class CollectionChangeResult
{
    public List<string> CollectionTracksIds { get; set; }
    public string CollectionPath { get; set; }

    /// <summary>
    /// Creates a new empty instance on every read, so callers never share one.
    /// </summary>
    public static CollectionChangeResult InitialChangeResult => new();

    public CollectionChangeResult(List<string> collectionTracksIds, string collectionPath)
    {
        Initialize(collectionTracksIds, collectionPath);
    }

    private CollectionChangeResult()
    {
        CollectionTracksIds = new List<string>();
        CollectionPath = string.Empty;
    }

    /// <summary>
    /// Stores the given list itself, not a copy.
    /// </summary>
    public void Initialize(List<string> collectionTracksIds, string collectionPath)
    {
        CollectionTracksIds = collectionTracksIds;
        CollectionPath = collectionPath;
    }
}
