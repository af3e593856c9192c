namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// A sort of the matched tracks as the playlist page shows it: what it sorts by.
/// </summary>
public class MatchSortDescription
{
    public string What { get; set; } = string.Empty;
}
