using System.Text;
using IxmeRen.Abstractions.Models;
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// An imported file and the text encoding it is read with (kept by its web name).
/// </summary>
public class ImportedFile : ImportedResourceBase
{
    private string _path = string.Empty;
    private string _encodingName = System.Text.Encoding.UTF8.WebName;

    public string Path
    {
        get => _path;
        set => this.RaiseAndSetIfChanged(ref _path, value ?? string.Empty);
    }

    public string EncodingName
    {
        get => _encodingName;
        set
        {
            this.RaiseAndSetIfChanged(ref _encodingName, string.IsNullOrEmpty(value) ? System.Text.Encoding.UTF8.WebName : value);
            this.RaisePropertyChanged(nameof(Encoding));
        }
    }

    [JsonIgnore]
    public IxmeRenEncoding Encoding
    {
        get => new(System.Text.Encoding.GetEncoding(EncodingName));
        set => EncodingName = value?.WebName;
    }

    public override string Location => Path;
}
