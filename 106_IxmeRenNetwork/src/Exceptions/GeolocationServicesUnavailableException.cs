/*
 * Raised when every geolocation lookup has failed, and carries a fixed message.
 */
namespace IxmeRen.Network.Exceptions;

public class GeolocationServicesUnavailableException : Exception
{
    public GeolocationServicesUnavailableException() 
        : base("None of the geolocation services are available")
    {
    }
}
