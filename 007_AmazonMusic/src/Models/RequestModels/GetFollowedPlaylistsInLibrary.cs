/*
 * Builds the request for the first page of followed playlists. It always starts at offset 0 with a
 * page size of 100 and opts into shared playlists; this constructor offers no way to request a
 * later page.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.RequestModels
{
    public class GetFollowedPlaylistsInLibrary
    {
        public GetFollowedPlaylistsInLibrary(UserInfo info)
        {
            EntryOffset = 0;
            PageSize = 100;
            // This is sent as the string "true", not a JSON boolean, because the property is typed
            // as string.
            OptIntoSharedPlaylists = "true";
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

        [JsonProperty("entryOffset")]
        public long? EntryOffset { get; set; }

        [JsonProperty("optIntoSharedPlaylists")]
        public string OptIntoSharedPlaylists { get; set; }

        [JsonProperty("pageSize")]
        public long? PageSize { get; set; }
    }
}
