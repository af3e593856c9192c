/*
 * Subscribed-list response read by GetAlbums and DeleteAlbum. Each entry has both an id and a
 * sub_id, and ManageAlbum needs both to unsubscribe. GetAlbums skips entries without creator_info.
 * CreatorInfo, which holds only a name, is also reused for album artists and track creators.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class SubscribedItemsResponseModel
    {
        [JsonProperty("subscribed_song_list")]
        public List<SubscribedItem>? Items { get; set; }
    }

    public class SubscribedItem
    {
        [JsonProperty("id")]
        public string? Id { get; set; }
        
        [JsonProperty("sub_id")]
        public string? SubId { get; set; }
        
        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("images")]
        public List<JooxImage>? Images { get; set; }

        [JsonProperty("creator_info")]
        public CreatorInfo? CreatorInfo { get; set; }
    }

    public class CreatorInfo
    {
        [JsonProperty("name")]
        public string? Name { get; set; }
    }
}
