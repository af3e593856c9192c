namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// What the sort-in-playlist command orders the tracks by.
/// </summary>
public enum SortByEnum
{
    Position,
    Title,
    Album,
    Artist
}
