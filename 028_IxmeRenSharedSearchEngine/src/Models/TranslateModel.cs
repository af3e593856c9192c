/*
 * Maps a JSON translatedText field, which stays null when the field is absent.
 */
using System.Text.Json.Serialization;

namespace IxmeRen.Shared.SearchEngine.Models;

public class TranslateModel
{
    [JsonPropertyName("translatedText")]
    public string? TranslatedText { get; set; }
}
