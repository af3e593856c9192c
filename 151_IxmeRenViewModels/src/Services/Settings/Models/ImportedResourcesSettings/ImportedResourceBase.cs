using System;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// A file or web address that the user imported into a source (for example an M3U playlist or a
/// Billboard chart URL); the source reads its items from it. ReactiveObject is a data contract, so the members kept
/// in the JSON files are marked.
/// </summary>
public abstract class ImportedResourceBase : ReactiveObject
{
    private string _name = string.Empty;
    private EditWithConfirmationViewModel _editViewModel;

    [JsonProperty]
    public string Id { get; set; } = Guid.NewGuid().ToString();

    [JsonProperty]
    public string Name
    {
        get => _name;
        set => this.RaiseAndSetIfChanged(ref _name, value ?? string.Empty);
    }

    /// <summary>
    /// The edit box of the resource's name (the settings' edit button); made with the name it has when first shown.
    /// </summary>
    [JsonIgnore]
    public EditWithConfirmationViewModel EditViewModel => _editViewModel ??= new EditWithConfirmationViewModel(Name);

    /// <summary>
    /// Where the resource is: a file path or a web address.
    /// </summary>
    public abstract string Location { get; }

    public override string ToString() => Name;
}
