/*
 * Holds the shared lookup logic for geolocation services: subclasses supply only a Url, and the
 * GET response is read as their model type T.
 */
using RestSharp;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Network.Interfaces;

namespace IxmeRen.Network.GeolocationServices.Base;

public abstract class GeolocationServiceBase<T> : IGeolocationService
    where T : INetworkInfoModel
{
    protected abstract string Url { get; }
    
    public async Task<INetworkInfoModel?> GetNetworkInfo()
    {
        return await RestSharpRequest
            .ApiActionAsync<T>(RestSharpRequest.RequestPrepare(Url, Method.Get));
    }
}
