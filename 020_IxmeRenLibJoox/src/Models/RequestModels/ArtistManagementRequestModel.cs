/*
 * Request body for following or unfollowing an artist. The constructor wraps a single ArtistItem
 * that carries the followed id, the Wmid and the subscribe flag. RequiredType and Type both
 * default to 1.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.RequestModels
{
    public class ArtistManagementRequestModel
    {
        public int Wmid { get; set; } 

        [JsonProperty("req_type")]
        public int RequiredType { get; set; } = 1;

        public List<ArtistItem>? Items { get; set; }

        public ArtistManagementRequestModel(int followId, int wmid, bool subscribe)
        {
            Wmid = wmid;
            Items = new List<ArtistItem>()
            {
                new ()
                {
                    // Convert.ToInt32 makes Subscribe 1 for true and 0 for false. The Wmid is
                    // repeated inside the item as uin.
                    FollowId = followId,
                    Subscribe = Convert.ToInt32(subscribe),
                    Wmid = wmid
                }
            };
        }
    }

    public class ArtistItem
    {
        [JsonProperty("follow_uin")]
        public int FollowId { get; set; }

        [JsonProperty("rflag")]
        public int Subscribe { get; set; }
        
        [JsonProperty("uin")]
        public int Wmid { get; set; }

        [JsonProperty("utype")] 
        public int Type { get; set; } = 1;
    }
}
