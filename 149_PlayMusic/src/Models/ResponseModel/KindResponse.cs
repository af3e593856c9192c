/*
 * Generic API reply tagged by its "kind" string, carrying untyped raw data plus fields for a
 * parsed item list and the HTTP status.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using System.Net;
namespace PlayMusic.Models.ResponseModel
{
    public class KindResponse
    {
        [JsonProperty("data")]
        public object Data;
        public List<object> DataItems;
        [JsonProperty("kind")]
        public string Kind;
        public HttpStatusCode StatusCode;
    }
}
