/*
 * Base fields shared by every item the server returns: ids, name, type, genres, run time and image
 * tags.
 */
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Emby.Core.Models;

public class Item
{
    public List<string> Genres { get; set; } = new();
    
    public string Name { get; set; }
    public string ServerId { get; set; }
    public string Id { get; set; }
    public long? RunTimeTicks { get; set; }
    /// <summary>
    /// ImageTags being null is what makes SetImageLink skip an item.
    /// </summary>
    public string? ParentId { get; set; }
    public string Type { get; set; }
    public List<Genre>? GenreItems { get; set; }
    public ImageTags? ImageTags { get; set; }
    public string LocationType { get; set; }
    
    /// <summary>
    /// Not mapped by Newtonsoft. Set locally by ItemEndpoint.SetImageLink.
    /// </summary>
    [JsonIgnore]
    public string? ImageLink { get; set; }
}
