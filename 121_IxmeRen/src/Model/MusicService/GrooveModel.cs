/*
 * Defers playlist retrieval unchanged to MusicServiceBase and adds nothing of its own.
 */
using IxmeRen.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class GrooveModel : MusicServiceBase
    {
        public override Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            return base.GetPlaylists();
        }
    }
}
