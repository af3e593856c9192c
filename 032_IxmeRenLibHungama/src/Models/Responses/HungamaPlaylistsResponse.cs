using IxmeRen.Lib.Hungama.Models.Base;
using IxmeRen.Lib.Hungama.Models.Responses.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Responses
{
    // we can't use HungamaResponse<HungamaItemBase>
    // because Data contains recursive HungamaResponse<HungamaItemBase> again
    public class HungamaPlaylistsResponse : HungamaResponse<List<HungamaResponse<HungamaItemBase>>>
    {
    }
}
