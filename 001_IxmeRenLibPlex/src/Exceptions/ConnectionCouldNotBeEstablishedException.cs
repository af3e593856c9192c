/*
 * Exception for a failed connection attempt, carrying only the caller's message.
 */
namespace IxmeRen.Lib.Plex.Exceptions;

public class ConnectionCouldNotBeEstablishedException : Exception
{
    public ConnectionCouldNotBeEstablishedException(string message)
        : base(message)
    {
    }
}
