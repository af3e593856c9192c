/*
 * Configures the Emby client: identifying headers sent by default, API paths rooted under "/emby",
 * and a request helper that sends url-encoded bodies for the current user.
 */
using System;
using System.Collections.Generic;
using IxmeRen.Lib.Emby.Core;
using IxmeRen.Lib.Emby.Core.Endpoints;
using IxmeRen.Lib.Emby.Core.Models;

namespace IxmeRen.Lib.Emby;

public class EmbyApi : BaseApi
{
    public EmbyApi() {
        // The device id is a new Guid for each instance.
        DefaultHeaders = new Dictionary<string, string> {
            { "X-Emby-Client", Device.ClientName },
            { "X-Emby-Device-Name", Device.DeviceName },
            { "X-Emby-Device-Id", $"{Guid.NewGuid()}"},
            { "X-Emby-Client-Version", Device.Version }
        };
    }

    protected override void SetApiRoot(string socket) {
        ApiRoot = GetIp(socket) + "/emby";
    }

    protected override RequestHelperBase BuildRequestHelper() {
        // User.User.Id is read here, when the helper is built.
        return new RequestWithUrlEncodedBodyHelper(ApiRoot, User.User.Id, DefaultHeaders);
    }
}
