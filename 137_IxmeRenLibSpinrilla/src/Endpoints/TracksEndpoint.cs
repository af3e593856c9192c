/*
 * Stores the credentials reference it receives and exposes it read-only; nothing else happens
 * here.
 */
using IxmeRen.Lib.Spinrilla.Models;

namespace IxmeRen.Lib.Spinrilla.Endpoints
{
    public class TracksEndpoint
    {
        public SpinrillaCreds UserInfo { get; }

        public TracksEndpoint(SpinrillaCreds creds)
        {
            UserInfo = creds;
        }
    }
}
