/*
 * Base for endpoint and service classes, holding the shared network whose selected speaker each
 * request is sent to.
 */
using IxmeRen.Lib.Sonos.Models;

namespace IxmeRen.Lib.Sonos.Api.Base;

public abstract class EndpointBase
{
    protected readonly SonosNetwork Network;

    public EndpointBase(SonosNetwork network)
    {
        Network = network;
    }
}
