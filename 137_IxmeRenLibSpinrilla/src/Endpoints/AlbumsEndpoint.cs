/*
 * Stores the credentials object it is given and exposes it read-only; no other behavior.
 */
using IxmeRen.Lib.Spinrilla.Models;

namespace IxmeRen.Lib.Spinrilla.Endpoints
{
    public class AlbumsEndpoint
    {
        public SpinrillaCreds UserInfo { get; }

        public AlbumsEndpoint(SpinrillaCreds creds)
        {
            UserInfo = creds;
        }
    }
}
