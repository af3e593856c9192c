namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// The service a command or a match works on, as its dialogs show it: name, icon, and the images
/// its items and the current tab's items fall back to.
/// </summary>
public class MusicServiceModel
{
    public ServiceInfo Info { get; set; } = new();

    public string Icon { get; set; } = string.Empty;

    public ServiceIcons Icons { get; set; } = new();

    /// <summary>
    /// Images of the tab the command was started from.
    /// </summary>
    public ServiceIcons Tab { get; set; } = new();
}
