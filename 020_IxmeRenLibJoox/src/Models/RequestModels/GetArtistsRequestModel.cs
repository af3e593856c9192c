/*
 * Request body with req_type and Wmid. RequiredType has no default, so it is 0 unless set.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.RequestModels
{
    public class GetArtistsRequestModel
    {
        [JsonProperty("req_type")]
        public int RequiredType { get; set; }
        
        public int Wmid { get; set; }
    }
}
