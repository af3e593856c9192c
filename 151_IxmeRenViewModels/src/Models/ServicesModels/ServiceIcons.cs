namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// Images a service's items fall back to when they have none of their own.
/// </summary>
public class ServiceIcons
{
    public string DefaultImage { get; set; } = string.Empty;

    public string DefaultAlbumImage { get; set; } = string.Empty;

    public string DefaultPlaylistImage { get; set; } = string.Empty;
}
