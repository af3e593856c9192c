/*
 * Exception for a server that was not found, carrying only the caller's message.
 */
namespace IxmeRen.Lib.Plex.Exceptions;

public class ServerNotFoundException : Exception
{
    public ServerNotFoundException(string message)
        : base(message)
    {
    }
}
