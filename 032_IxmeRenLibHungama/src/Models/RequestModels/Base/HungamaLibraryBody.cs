/*
 * Base for JSON request bodies, each carrying the user id as uid.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.RequestModels.Base
{
    public abstract class HungamaLibraryBody
    {
        [JsonProperty("uid")]
        public string Uid { get; set; }

        protected HungamaLibraryBody(string uid)
        {
            Uid = uid;
        }
    }
}
