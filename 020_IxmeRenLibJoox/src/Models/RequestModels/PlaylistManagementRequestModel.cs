/*
 * Builds playlist request bodies through static factories. Creation carries only a title encoded
 * with Base64Encode. Deletion carries the playlist id with its detail and meta versions. Track
 * management carries one item per track id. The creation instance leaves Wmid at 0 because that
 * factory never sets it. Every item keeps EncodedTitle at its empty-string default unless creation
 * sets it.
 */
using Newtonsoft.Json;

using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.Joox.Models.RequestModels
{
    public class PlaylistManagementRequestModel
    {
        public static PlaylistManagementRequestModel GetCreationInstance(string title)
        {
            string encodedTitle = title.Base64Encode();
            
            PlaylistItem item = new PlaylistItem
            {
                EncodedTitle = encodedTitle
            };

            return new PlaylistManagementRequestModel()
            {
                Items = new List<PlaylistItem>() { item }
            };
        }

        /// <summary>
        /// TrackId stays null and EncodedTitle stays empty, so only gt, dv and mv carry values for
        /// deletion.
        /// </summary>
        public static PlaylistManagementRequestModel GetDeletionInstance(int id, int dv, int mv, int wmid)
        {
            PlaylistItem item = new PlaylistItem
            {
                PlaylistId = id,
                DetailVer = dv,
                MetaVer = mv
            };

            return new PlaylistManagementRequestModel()
            {
                Wmid = wmid,
                Items = new List<PlaylistItem>() { item }
            };
        }

        /// <summary>
        /// Single-track variant. The overload below builds the same item once for each track id.
        /// </summary>
        public static PlaylistManagementRequestModel GetTracksManagementInstance(int playlistId, string trackId, int dv, int mv, int wmid)
        {
            PlaylistItem item = new PlaylistItem
            {
                PlaylistId = playlistId,
                TrackId = trackId,
                DetailVer = dv,
                MetaVer = mv
            };

            return new PlaylistManagementRequestModel()
            {
                Wmid = wmid,
                Items = new List<PlaylistItem>() { item }
            };
        }
        
        /// <summary>
        /// All items share the same playlist id and versions. Example: two track ids give two items
        /// that differ only in gl. An empty sequence gives an empty Items list.
        /// </summary>
        public static PlaylistManagementRequestModel GetTracksManagementInstance(int playlistId, IEnumerable<string> trackIds, int dv, int mv, int wmid)
        {
            List<PlaylistItem> items = new List<PlaylistItem>();

            foreach (var trackId in trackIds)
            {
                PlaylistItem item = new PlaylistItem
                {
                    PlaylistId = playlistId,
                    TrackId = trackId,
                    DetailVer = dv,
                    MetaVer = mv
                };

                items.Add(item);
            }

            return new PlaylistManagementRequestModel()
            {
                Wmid = wmid,
                Items = items
            };
        }

        public int Wmid { get; set; }
        
        public List<PlaylistItem>? Items { get; set; }
    }

    public class PlaylistItem
    {
        /// <summary>
        /// Short JSON keys: gt is the playlist id and gl the track id. CreatedPlaylistInfo and
        /// EncodedTrackInfo read the same keys from responses.
        /// </summary>
        [JsonProperty("gt")]
        public int PlaylistId { get; set; }
        
        [JsonProperty("gl")]
        public string? TrackId { get; set; }
        
        [JsonProperty("dv")]
        public int DetailVer { get; set; }
        
        [JsonProperty("mv")]
        public int MetaVer { get; set; }
        
        [JsonProperty("fn")]
        public string? EncodedTitle { get; set; } = string.Empty;
    }
}
