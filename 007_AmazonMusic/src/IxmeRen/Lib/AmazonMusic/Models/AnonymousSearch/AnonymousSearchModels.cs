/*
 * Newtonsoft.Json models for the rows of a catalogue search page, plus three flat result records.
 * AnonymousSearchItem inherits the base row's texts, image, link and GetAsin, and adds its own
 * title, one artists text, a context menu and nested ASINs. Menu option titles are TextElements,
 * which read either a plain string or an object with "text".
 */
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.AmazonMusic.Models.AnonymousSearch;

/// <summary>
/// A row of a catalogue search page.
/// </summary>
public class AnonymousSearchItem : ItemResponseBase
{
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// The artists' names as one text.
    /// </summary>
    [JsonProperty("artists")]
    public string Artists { get; set; }

    [JsonProperty("contextMenu")]
    public ContextMenu ContextMenu { get; set; }

    [JsonProperty("asinData")]
    public AsinData AsinData { get; set; }
}

public class ContextMenu
{
    /// <summary>
    /// Starts as an empty list, so a menu whose JSON has no "options" key still enumerates as
    /// empty.
    /// </summary>
    [JsonProperty("options")]
    public List<ContextMenuOption> Options { get; set; } = new();
}

public class ContextMenuOption
{
    [JsonProperty("optionTitle")]
    public string OptionTitle { get; set; }

    [JsonProperty("onItemSelected")]
    public List<SelectedItemAction> OnItemSelected { get; set; }
}

public class SelectedItemAction
{
    [JsonProperty("template")]
    public SelectedItemTemplate Template { get; set; }
}

public class SelectedItemTemplate
{
    [JsonProperty("title")]
    public TextElement Title { get; set; }
}

/// <summary>
/// Reads the ids two levels down: "asinData", then "asins", then "trackAsin" or "albumAsin".
/// </summary>
public class AsinData
{
    [JsonProperty("asins")]
    public Asins Asins { get; set; }
}

public class Asins
{
    [JsonProperty("trackAsin")]
    public string TrackAsin { get; set; }

    [JsonProperty("albumAsin")]
    public string AlbumAsin { get; set; }

    [JsonProperty("storageKey")]
    public string StorageKey { get; set; }
}

/// <summary>
/// The result records carry no JSON names, so they serialize under their C# property names.
/// </summary>
public class TrackSearchResult
{
    public string Id { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
}

public class ArtistSearchResult
{
    public string Id { get; set; }
    public string Title { get; set; }
}

public class PlaylistSearchResult
{
    public string Id { get; set; }
    public string Title { get; set; }
}
