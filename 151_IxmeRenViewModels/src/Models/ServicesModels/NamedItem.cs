using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// An item of a service picked by name in a drop-down (a Plex server, a managed account).
/// </summary>
public class NamedItem
{
    public string Id { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public string Title => Name;
}
