using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// A way to transfer a DJ library (for example the whole collection, or playlists only).
/// </summary>
public class DjTransferType
{
    public string Title { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;

}
