/*
 * Builds the JSON body that appends catalogue tracks to a playlist. The constructor copies the
 * customer, device id and device type from the session's UserInfo. Each CatalogTrack carries its
 * own marketplace and ASIN.
 */
using AmazonMusic;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;

namespace IxmeRen.Lib.AmazonMusic.Models.RequestModels;

/// <summary>
/// Request body for appending catalogue tracks to an existing playlist; the caller supplies the
/// operation name.
/// </summary>
public class AppendCatalogTracksToPlaylist
{
    /// <summary>
    /// A public field rather than a property, yet Newtonsoft still writes it because of the
    /// JsonProperty attribute.
    /// </summary>
    [JsonProperty("version")]
    public string Version = "";

    public AppendCatalogTracksToPlaylist(string operation, Guid playlistId, IEnumerable<CatalogTrack> tracks, UserInfo info)
    {
        Operation = operation;
        PlaylistId = playlistId;
        Tracks = tracks;
        // info is dereferenced here, so a null UserInfo throws NullReferenceException.
        CustomerId = info.CustomerId;
        DeviceId = info.DeviceId;
        DeviceType = info.DeviceType;
    }

    [JsonProperty("customerId")]
    public string CustomerId { get; set; }

    [JsonProperty("deviceId")]
    public string DeviceId { get; set; }

    [JsonProperty("deviceType")]
    public string DeviceType { get; set; }

    /// <summary>
    /// The key is written exactly as "Operation", with a capital O, unlike every other key of this
    /// body.
    /// </summary>
    [JsonProperty("Operation")]
    public string Operation { get; set; }

    [JsonProperty("playlistId")]
    public Guid PlaylistId { get; set; }

    [JsonProperty("tracks")]
    public IEnumerable<CatalogTrack> Tracks { get; set; }
}
