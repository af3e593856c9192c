/*
 * Pairs a Guid passed to the constructor with a fixed __type marker; the marker is a public field,
 * which Json.NET still serializes.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class LibraryTrackRequest
{
    public LibraryTrackRequest(Guid objectId)
    {
        ObjectId = objectId;
    }

    [JsonProperty("__type")]
    public string Type = "com.amazon.musicplaylist.model#LibraryTrack";

    [JsonProperty("objectId")]
    public Guid ObjectId { get; set; }
}
