/*
 * Paging request body for a playlist listing. The parameterless constructor starts at offset 0
 * with pages of 100.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetOwnedPlaylistsInLibrary : AmazonUser
    {
        public GetOwnedPlaylistsInLibrary()
        {
            EntryOffset = 0;
            PageSize = 100;
        }
        /// <summary>
        /// Sets only the offset and leaves PageSize null. For example, passing 100 asks for entries
        /// from 100 onward with no page size given.
        /// </summary>
        public GetOwnedPlaylistsInLibrary(int entryOffset)
        {
            EntryOffset = entryOffset;
        }
        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;
        [JsonProperty("entryOffset")]
        public long? EntryOffset { get; set; }
        [JsonProperty("pageSize")]
        public long? PageSize { get; set; }
    }
}
