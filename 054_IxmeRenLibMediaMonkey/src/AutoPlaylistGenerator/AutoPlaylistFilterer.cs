/*
 * Filters a song list by the conditions of an auto-playlist query. FilterByQueryDataJson hands
 * each song to ConditionFilterPredicate. The predicate reads the song property named by each
 * condition through reflection and tests it with the condition's operator. It folds the results
 * with AND or OR depending on MatchAllCriteria. Conditions on the field "genre" go to
 * IsMatchByGenres instead, which splits genre strings on '-' and requires every listed part to
 * pass. Day-based conditions use IsDateAddedLessThanDaysAgo, which turns the stored day number
 * into a DateTime.
 */
using System.Reflection;
using IxmeRen.Lib.MediaMonkey.Entities;
using IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

namespace IxmeRen.Lib.MediaMonkey.AutoPlaylistGenerator;

public static class AutoPlaylistFilterer
{
    public static List<MediaMonkeySong> FilterByQueryDataJson(AutoPlaylistSelectionQuery query,
        List<MediaMonkeySong> songs)
    {
        // A null Conditions or a null Data list means no filtering, and the caller gets back the
        // very list it passed in, not a copy.
        if (query.Conditions?.Data == null)
        {
            return songs; // No conditions, return all songs
        }

        return songs.Where(x => ConditionFilterPredicate(query, x)).ToList();
    }

    private static bool ConditionFilterPredicate(AutoPlaylistSelectionQuery query, MediaMonkeySong song)
    {
        // The seed makes the fold work for both modes: AND starts at true so one failing condition
        // drops the song, and OR starts at false so one passing condition keeps it. If every
        // condition is skipped, AND keeps every song and OR keeps none.
        bool result = query.MatchAllCriteria;
        
        foreach (var condition in query.Conditions.Data)
        {
            // Conditions with a null or empty Value are skipped completely, so they neither keep
            // nor drop a song.
            if (!string.IsNullOrEmpty(condition.Value))
            {
                // The property is found ignoring case, so "rating" finds Rating. An unknown field
                // name leaves songValue null.
                var songValue = song.GetType().GetProperty(condition.Field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(song);

                // This test is case-sensitive, unlike the property lookup above, so a field
                // written "Genre" goes through the general operator switch instead of the
                // dash-splitting rule.
                if (condition.Field == "genre") // Special case for Genre with multiple values separated by '-'
                {
                    var matched = IsMatchByGenres(songValue?.ToString(), condition.Value, condition);
                    
                    if (query.MatchAllCriteria)
                    {
                        result &= matched;
                    }
                    else
                    {
                        result |= matched;
                    }
                }
                else
                {
                    // Values are compared as their ToString text, so an int Rating of 80 equals
                    // "80" but not "80.0". For "< (days ago)", a null song value converts to 0,
                    // and a non-numeric condition value makes double.Parse throw. "contains" is a
                    // case-sensitive substring test, and any other operator string yields false.
                    var conditionResult = condition.Operator switch
                    {
                        "=" => songValue?.ToString() == condition.Value,
                        "!=" => songValue?.ToString() != condition.Value,
                        "< (days ago)" => IsDateAddedLessThanDaysAgo(Convert.ToDouble(songValue), double.Parse(condition.Value)),
                        "contains" => songValue?.ToString()?.Contains(condition.Value) == true,
                        _ => false
                    };

                    if (query.MatchAllCriteria)
                    {
                        result &= conditionResult;
                    }
                    else
                    {
                        result |= conditionResult;
                    }
                }
            }
        }
        return result;
    }
    
    /// <summary>
    /// Returns true when the song was added on or after the cutoff, that is, within the last daysAgo days.
    /// </summary>
    private static bool IsDateAddedLessThanDaysAgo(double dateAdded, double daysAgo)
    {
        // The stored number counts days from this base minus 2, so 2 maps to the base day itself,
        // 3 to the day after, and a fraction adds part of a day.
        var baseDate = new DateTime(1900, 1, 1);
        var dateAddedDateTime = baseDate.AddDays(dateAdded - 2);
        var daysAgoDateTime = DateTime.Today.AddDays(-daysAgo);
        // The cutoff is midnight today minus daysAgo days. With daysAgo 7, a song added at any
        // time from midnight seven days back onward passes.
        return dateAddedDateTime >= daysAgoDateTime;
    }

    /// <summary>
    /// Checks if the song's genre matches all the required genres.
    /// </summary>
    private static bool IsMatchByGenres(string songGenre, string requiredGenres, AutoPlaylistSelectionData condition)
    {
        // "Rock - Pop" becomes ["Rock", "Pop"], and every part must satisfy the operator. "=" looks
        // for a part among the song's genres, split the same way.
        var requiredGenresList = requiredGenres?.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(g => g.Trim());
        // A null song genre leaves songGenres null, so "=" fails for it.
        var songGenres = songGenre?.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()).ToList();

        // A value made only of dashes, such as "-", splits into no parts, and All over an empty
        // sequence is true, so the condition matches every song. "!=" compares the whole unsplit
        // song genre with each part: a song genre "Rock - Pop" is != "Rock". "contains" searches
        // the whole unsplit string.
        return requiredGenresList != null && requiredGenresList.All(requiredGenre =>
        {
            return condition.Operator switch
            {
                "=" => songGenres?.Contains(requiredGenre) == true,
                "!=" => songGenre != requiredGenre,
                "contains" => songGenre?.Contains(requiredGenre) == true,
                _ => false
            };
        });
    }
}
