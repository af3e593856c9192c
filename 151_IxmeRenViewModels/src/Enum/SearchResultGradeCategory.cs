namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// How well one characteristic (title, artist, album, duration) of a found track matches the
/// desired one. The match views add the name as a style class on the found value.
/// </summary>
public enum SearchResultGradeCategory
{
    Excellent,
    Good,
    Normal,
    Bad
}
