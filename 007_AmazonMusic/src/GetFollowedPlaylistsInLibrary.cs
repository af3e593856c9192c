/*
 * Request body that pages through a playlist listing from offset 0 in pages of 100 and opts into
 * shared playlists. The opt-in flag goes out as the string true, not a JSON boolean, and the
 * identity values are read from AmazonUser.
 */
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetFollowedPlaylistsInLibrary : AmazonUser
    {
        public GetFollowedPlaylistsInLibrary()
        {
            EntryOffset = 0;
            PageSize = 100;
            OptIntoSharedPlaylists = "true";
        }
        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;
        [JsonProperty("entryOffset")]
        public long? EntryOffset { get; set; }
        [JsonProperty("optIntoSharedPlaylists")]
        public string OptIntoSharedPlaylists { get; set; }
        [JsonProperty("pageSize")]
        public long? PageSize { get; set; }
    }
}
