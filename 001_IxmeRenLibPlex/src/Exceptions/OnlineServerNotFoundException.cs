/*
 * Exception with a fixed message and no arguments, for when no server is online.
 */
namespace IxmeRen.Lib.Plex.Exceptions;

public class OnlineServerNotFoundException : Exception
{
    public OnlineServerNotFoundException()
        : base("None of your servers are online.")
    {
    }
}
