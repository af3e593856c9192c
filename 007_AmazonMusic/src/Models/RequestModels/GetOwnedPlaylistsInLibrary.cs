/*
 * Builds the paging request for playlists the customer owns. Identity comes from UserInfo, and the
 * offset and page size select which slice of the library is returned.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.RequestModels
{
    public class GetOwnedPlaylistsInLibrary
    {

        /// <summary>
        /// This is the first-page form, with offset 0 and page size 100.
        /// </summary>
        public GetOwnedPlaylistsInLibrary(UserInfo info)
        {
            EntryOffset = 0;
            PageSize = 100;
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
        }

        /// <summary>
        /// Only the offset is set here, so PageSize stays null. An offset of 100, for example,
        /// sends "entryOffset": 100 with no page size chosen by this constructor.
        /// </summary>
        public GetOwnedPlaylistsInLibrary(int entryOffset, UserInfo info)
        {
            EntryOffset = entryOffset;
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

        [JsonProperty("pageSize")]
        public long? PageSize { get; set; }
    }
}
