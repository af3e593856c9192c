/*
 * Pairs an original item with a found candidate and exposes a read-only total score.
 */
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SearchEngine.Interfaces;

public interface IAssessedSearchItem<T>
    where T : IMusicItem
{
    T OriginalItem { get; set; }

    T FoundItem { get; set; }

    decimal TotalScore { get; }
}
