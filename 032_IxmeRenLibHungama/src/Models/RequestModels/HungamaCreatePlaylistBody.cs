/*
 * Request body for creating a playlist, sent as name, public and uid; CreatePlaylistAsync passes
 * true for public.
 */
using IxmeRen.Lib.Hungama.Models.RequestModels.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.RequestModels
{
    public class HungamaCreatePlaylistBody : HungamaLibraryBody
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("public")]
        public bool Public { get; set; }

        public HungamaCreatePlaylistBody(string name, bool isPublic, string uid) : base(uid)
        {
            Name = name; Public = isPublic;
        }
    }
}
