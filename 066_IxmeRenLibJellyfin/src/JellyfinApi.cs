/*
 * Sets up a BaseApi client for Jellyfin with one authorization header (device name, version and a
 * device id), an API root from the socket's IP, and a JSON-body request helper.
 */
using IxmeRen.Lib.Emby.Core;
using IxmeRen.Lib.Emby.Core.Endpoints;
using IxmeRen.Lib.Emby.Core.Models;

namespace IxmeRen.Lib.Jellyfin;

public class JellyfinApi : BaseApi
{
    public JellyfinApi()
    {
        DefaultHeaders = new Dictionary<string, string>()
        {
            { "X-Emby-Authorization",
                $"MediaBrowser Client=\"{Device.DeviceName}\", Device=\"{Device.DeviceName}\"" +
                $", DeviceId=\"{Guid.NewGuid()}\", Version=\"{Device.Version}\"" },
        };
    }

    protected override void SetApiRoot(string socket)
    {
        ApiRoot = GetIp(socket) ?? "";
    }

    protected override RequestHelperBase BuildRequestHelper()
    {
        // Callable only after User.User.Id is set.
        return new RequestWithJsonBodyHelper(ApiRoot, User!.User!.Id!, DefaultHeaders);
    }
}
