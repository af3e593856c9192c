/*
 * Reads the API's track JSON into flat text fields. Json.NET fills the plain properties directly
 * and hands the nested artists, key, genre and release objects to private setter-only properties.
 * Those properties copy just the names, the label name and the image URI into Artist, Key, Genre,
 * Label and ImageLink, which can also be set directly, as from the page.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.Model;

/// <summary>
/// A catalog track. The API gives artists, key, genre and release as objects; their names are
/// kept in the plain text fields that the URL parser fills from the page.
/// </summary>
public class Track
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Title { get; set; }

    public string Artist { get; set; }

    [JsonProperty("length")]
    public string Duration { get; set; }

    [JsonProperty("bpm")]
    public string BPM { get; set; }

    public string Key { get; set; }

    public string Genre { get; set; }

    public string Label { get; set; }

    [JsonProperty("publish_date")]
    public string ReleaseDate { get; set; }

    public string ImageLink { get; set; }

    [JsonProperty("artists")]
    private List<NamedItem> ArtistItems
    {
        // Several artists become one comma-separated text: names "A" and "B" give "A, B", and a
        // null list clears Artist.
        set => Artist = value == null ? null : string.Join(", ", value.Select(x => x.Name));
    }

    [JsonProperty("key")]
    private NamedItem KeyItem
    {
        set => Key = value?.Name;
    }

    [JsonProperty("genre")]
    private NamedItem GenreItem
    {
        set => Genre = value?.Name;
    }

    [JsonProperty("release")]
    private ReleaseItem Release
    {
        set
        {
            // A release without a label or an image leaves Label or ImageLink null, even if it was
            // set before.
            Label = value?.Label?.Name;
            ImageLink = value?.Image?.Uri;
        }
    }

    private sealed class NamedItem
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    private sealed class ReleaseItem
    {
        [JsonProperty("label")]
        public NamedItem Label { get; set; }

        [JsonProperty("image")]
        public ImageItem Image { get; set; }
    }

    private sealed class ImageItem
    {
        [JsonProperty("uri")]
        public string Uri { get; set; }
    }
}
