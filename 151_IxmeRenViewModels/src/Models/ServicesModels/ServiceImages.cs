namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// The images a service's items fall back to when they have none.
/// </summary>
public class ServiceImages
{
    public string DefaultPlaylistImage { get; set; } = string.Empty;

    public string DefaultTrackImage { get; set; } = string.Empty;
}
