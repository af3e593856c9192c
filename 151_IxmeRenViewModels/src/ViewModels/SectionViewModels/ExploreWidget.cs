namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A tile of the explore page: a section or a song, its image and what it opens.
/// </summary>
public class ExploreWidget
{
    public string Name { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    /// <summary>
    /// What the tile opens (a section, a playlist).
    /// </summary>
    public object Content { get; set; }
}
