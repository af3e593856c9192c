/*
 * Request body for adding a track to a playlist: the track id is sent as contentid, the playlist
 * id as activeRouteId, and the inherited user id as uid.
 */
using IxmeRen.Lib.Hungama.Models.RequestModels.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.RequestModels
{
    public class HungamaAddTrackToPlaylistBody : HungamaLibraryBody
    {
        [JsonProperty("contentid")]
        public string ContentId { get; set; }

        [JsonProperty("activeRouteId")]
        public string ActiveRouteId { get; set; }

        public HungamaAddTrackToPlaylistBody(string playlistId, string trackId, string userId) : base(userId)
        {
            ActiveRouteId = playlistId;
            ContentId = trackId;
        }
    }
}
