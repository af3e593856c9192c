/*
 * Holds the given credentials reference behind a read-only property; nothing more is defined.
 */
using IxmeRen.Lib.Spinrilla.Models;

namespace IxmeRen.Lib.Spinrilla.Endpoints
{
    public class UserEndpoint
    {
        public SpinrillaCreds UserInfo { get; }

        public UserEndpoint(SpinrillaCreds creds)
        {
            UserInfo = creds;
        }
    }
}
