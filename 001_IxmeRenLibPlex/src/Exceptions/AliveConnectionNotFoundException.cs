/*
 * Thrown when a server has no alive connection; the message includes the server's Name.
 */
using IxmeRen.Lib.Plex.Models.ResourceModels;

namespace IxmeRen.Lib.Plex.Exceptions;

public class AliveConnectionNotFoundException : Exception
{
    public AliveConnectionNotFoundException(Resources server)
        : base($"Server {server.Name} doesn't have any alive connections")
    {
    }
}
