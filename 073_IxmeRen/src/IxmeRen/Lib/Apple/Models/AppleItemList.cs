using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models
{
    /// <summary>
    /// A page of resources; Next is the path of the page after it, relative to the API host.
    /// </summary>
    public class AppleItemList<T>
    {
        [JsonProperty("href")] public string Href { get; set; }

        [JsonProperty("next")] public string Next { get; set; }

        [JsonProperty("meta")] public AppleMeta Meta { get; set; }

        [JsonProperty("data")] public List<T> Data { get; set; }
    }

    /// <summary>
    /// The tracks of a playlist or an album.
    /// </summary>
    public class Tracks2 : AppleItemList<AppleItem>
    {
    }

    public class ApplePlayListDatum : AppleItem
    {
    }

    public class ApplePlayList : AppleItemList<ApplePlayListDatum>
    {
    }

    public class ApplePlayListInfo : AppleItemList<ApplePlayListDatum>
    {
    }

    public class AppleSongs : AppleItemList<AppleItem>
    {
    }

    public class AppleArtistsInfo : AppleItemList<AppleItem>
    {
    }

    public class AppleAlbumInfo : AppleItemList<AppleItem>
    {
    }

    /// <summary>
    /// The user's storefront; its id (e.g. "us") names the catalogue.
    /// </summary>
    public class Storefronts : AppleItemList<AppleItem>
    {
    }

    /// <summary>
    /// The answer to creating a playlist: the new library playlist.
    /// </summary>
    public class GetPlaylist : AppleItemList<ApplePlayListDatum>
    {
    }

    /// <summary>
    /// An answer in the "map" format: the ids in Data, the resources themselves in Resources by type
    /// and id.
    /// </summary>
    public class AppleMapResponse : AppleItemList<AppleItem>
    {
        [JsonProperty("resources")]
        public Dictionary<string, Dictionary<string, AppleItem>> Resources { get; set; } = new();
    }

    public class RecentlyAddedResponse : AppleMapResponse
    {
    }

    public class GroupingResponse : AppleMapResponse
    {
    }
}
