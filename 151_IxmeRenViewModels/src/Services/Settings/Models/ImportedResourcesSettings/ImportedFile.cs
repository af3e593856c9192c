/*
 * Keeps an imported file's path and its text encoding, both saved to JSON, with the encoding
 * stored only as its web name. Encoding is derived from that name, taken from the known list or
 * built anew. Setting either Encoding or EncodingName goes through the name setter, which also
 * raises the change for Encoding.
 */
using System.Linq;
using System.Text;
using IxmeRen.Abstractions.Models;
using IxmeRen.ViewModels.Constants;
using Newtonsoft.Json;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// An imported file and the text encoding it is read with (kept by its web name; shown as one of
/// Encodings.AllEncodings).
/// </summary>
public class ImportedFile : ImportedResourceBase
{
    private string _path = string.Empty;
    private string _encodingName = System.Text.Encoding.UTF8.WebName;

    [JsonProperty]
    public string Path
    {
        get => _path;
        set => this.RaiseAndSetIfChanged(ref _path, value ?? string.Empty);
    }

    [JsonProperty]
    public string EncodingName
    {
        get => _encodingName;
        set
        {
            // A null or empty name becomes UTF-8's, so the lookup in Encoding always has a name to
            // use.
            this.RaiseAndSetIfChanged(ref _encodingName, string.IsNullOrEmpty(value) ? System.Text.Encoding.UTF8.WebName : value);
            this.RaisePropertyChanged(nameof(Encoding));
        }
    }

    [JsonIgnore]
    public IxmeRenEncoding Encoding
    {
        get => Encodings.AllEncodings.FirstOrDefault(x => x.WebName == EncodingName)
               ?? new IxmeRenEncoding(System.Text.Encoding.GetEncoding(EncodingName));
        set => EncodingName = value?.WebName;
    }

    public override string Location => Path;
}
