/*
 * An imported resource located by its web address, kept as a JSON property and raising change
 * notifications.
 */
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// An imported web address.
/// </summary>
public class ImportedWebUrl : ImportedResourceBase
{
    private string _url = string.Empty;

    [JsonProperty]
    public string Url
    {
        get => _url;
        // A null address is stored as empty, so Location is never null.
        set => this.RaiseAndSetIfChanged(ref _url, value ?? string.Empty);
    }

    public override string Location => Url;
}
