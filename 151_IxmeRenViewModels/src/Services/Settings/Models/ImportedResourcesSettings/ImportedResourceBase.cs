using System;
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// A file or web address that the user imported into a source (for example an M3U playlist or a
/// Billboard chart URL); the source reads its items from it. Its properties are saved as JSON (ReactiveObject's
/// data contract would leave them out).
/// </summary>
[JsonObject(MemberSerialization.OptOut)]
public abstract class ImportedResourceBase : ReactiveObject
{
    private string _name = string.Empty;

    public string Id { get; set; } = Guid.NewGuid().ToString();

    public string Name
    {
        get => _name;
        set => this.RaiseAndSetIfChanged(ref _name, value ?? string.Empty);
    }

    /// <summary>
    /// Where the resource is: a file path or a web address.
    /// </summary>
    public abstract string Location { get; }

    public override string ToString() => Name;
}
