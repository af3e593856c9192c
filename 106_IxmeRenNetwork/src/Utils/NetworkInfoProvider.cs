/*
 * Resolves the caller's network info by trying each geolocation service in a fixed order,
 * IpApiService first and then IpWhoIsService, and throws GeolocationServicesUnavailableException
 * once all of them have failed.
 */
using IxmeRen.Network.Exceptions;
using IxmeRen.Network.GeolocationServices;
using IxmeRen.Network.Interfaces;
using IxmeRen.Shared.Sentry;

namespace IxmeRen.Network.Utils;

public static class NetworkInfoProvider
{
    private static readonly IEnumerable<IGeolocationService> GeolocationServices = new IGeolocationService[]
    {
        new IpApiService(),
        new IpWhoIsService(),
    };
    
    public static async Task<INetworkInfoModel> GetNetworkInfo()
    {
        foreach (var geolocationService in GeolocationServices)
        {
            try
            {
                // The first answer obtained without an exception is returned, even a null one;
                // only an exception moves the lookup on to the next service.
                return await geolocationService.GetNetworkInfo();
            }
            catch (Exception e)
            {
                // Each failure is logged before the next service is tried.
                IxmeRenLogger.Logger.LogException(e, "");
            }
        }

        throw new GeolocationServicesUnavailableException();
    }
}
