/*
 * Keeps a reference to the given credentials object, read-only, and defines no further behavior.
 */
using IxmeRen.Lib.Spinrilla.Models;

namespace IxmeRen.Lib.Spinrilla.Endpoints
{
    public class PlaylistsEndpoint
    {
        public SpinrillaCreds UserInfo { get; }

        public PlaylistsEndpoint(SpinrillaCreds creds)
        {
            UserInfo = creds;
        }
    }
}
