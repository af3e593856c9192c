namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// Order of the sort-in-playlist command.
/// </summary>
public enum SortDirectionEnum
{
    Ascending,
    Descending
}
