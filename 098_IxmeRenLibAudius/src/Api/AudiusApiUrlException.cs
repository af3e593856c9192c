/*
 * Exception type that only passes its message on to the base Exception.
 */
namespace IxmeRen.Lib.Audius.Api;

public class AudiusApiUrlException : Exception
{
    public AudiusApiUrlException(string msg) : base(msg)
    {
    }
}
