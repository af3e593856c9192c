namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// The lowest grade of search result that a transfer accepts, best first.
/// </summary>
public enum SearchResultFilterCategory
{
    Excellent,
    Good,
    Normal,
    Bad
}
