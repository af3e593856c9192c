using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models
{
    /// <summary>
    /// A request sent through AppleUser's calls; as the client is a data contract, only the
    /// members marked with JsonProperty go into a body.
    /// </summary>
    public class GetApplePlayList : AppleUser
    {
    }

    public class Logout : AppleUser
    {
    }

    /// <summary>
    /// The body that creates a library playlist with its first tracks.
    /// </summary>
    public class CreatePlayList : AppleUser
    {
        public CreatePlayList(MAttributes attributes, MRelationships relationships)
        {
            Attributes = attributes;
            Relationships = relationships;
        }

        [JsonProperty("attributes")] public MAttributes Attributes { get; set; }

        [JsonProperty("relationships")] public MRelationships Relationships { get; set; }
    }

    public class MAttributes
    {
        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("description")] public string Description { get; set; }
    }

    public class MRelationships
    {
        [JsonProperty("tracks")] public MTracks Tracks { get; set; }
    }

    public class MTracks
    {
        [JsonProperty("data")] public List<MDatum> Data { get; set; }
    }

    /// <summary>
    /// A track named by its id and type ("songs" for the catalogue, "library-songs" for the
    /// library).
    /// </summary>
    public class MDatum
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("type")] public string Type { get; set; }
    }
}
