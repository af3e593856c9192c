using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// A way to write to a DJ program's library file: next to what it holds (Transfer), or replacing its items of the
/// same name (Merge).
/// </summary>
public class DjTransferType
{
    public string Title { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;

    /// <summary>
    /// True when a playlist that the file already holds under the same name is replaced.
    /// </summary>
    public bool ReplacesExisting { get; set; }

}
