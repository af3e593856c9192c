/*
 * Orders songs by the query's sort orders. The first entry is the primary key and each later entry
 * breaks ties through ThenBy or ThenByDescending. Each key is read from the song by reflection on
 * an exact, case-sensitive property name. Without sort orders the input list comes back unchanged.
 */
using IxmeRen.Lib.MediaMonkey.Entities;
using IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

namespace IxmeRen.Lib.MediaMonkey.AutoPlaylistGenerator;

public static class AutoPlaylistSorter
{
    /// <summary>
    /// Sorts a list of songs based on the given sort order.
    /// </summary>
    public static List<MediaMonkeySong> Sort(AutoPlaylistSelectionQuery query, List<MediaMonkeySong> songs)
    {
        if (query.SortOrders == null || !query.SortOrders.Any())
        {
            return songs; // No sort order specified, return as is
        }

        IOrderedEnumerable<MediaMonkeySong> orderedSongs = null;

        foreach (var sortOrder in query.SortOrders)
        {
            // An unknown field gives every song a null key, so that level leaves the order as it
            // is. Each lambda keeps its own sortOrder because the foreach variable is fresh on
            // each pass.
            Func<MediaMonkeySong, object> keySelector = song => song.GetType().GetProperty(sortOrder.Field)?.GetValue(song);

            if (orderedSongs == null)
            {
                // LINQ ordering is stable, so songs with equal keys keep their input order.
                orderedSongs = sortOrder.Ascending ? songs.OrderBy(keySelector) : songs.OrderByDescending(keySelector);
            }
            else
            {
                orderedSongs = sortOrder.Ascending ? orderedSongs.ThenBy(keySelector) : orderedSongs.ThenByDescending(keySelector);
            }
        }

        // Keys are computed only here, when ToList runs the whole ordered chain.
        if (orderedSongs != null)
            songs = orderedSongs.ToList();
        
        return songs;
    }
}
