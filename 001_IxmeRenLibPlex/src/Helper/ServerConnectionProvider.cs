using IxmeRen.Lib.Plex.Exceptions;
using IxmeRen.Lib.Plex.Models.ResourceModels;

namespace IxmeRen.Lib.Plex.Helper;

public static class ServerConnectionProvider
{
    /// <summary>
    /// The first connection of the server that the last probe found alive.
    /// </summary>
    public static Connection GetAliveConnection(Resources? server)
    {
        ArgumentNullException.ThrowIfNull(server);

        return server.Connections?.FirstOrDefault(x => x.IsAlive)
               ?? throw new AliveConnectionNotFoundException(server);
    }
}
