/*
 * Contract for one geolocation lookup that yields the caller's network info, which may be null.
 */
namespace IxmeRen.Network.Interfaces;

public interface IGeolocationService
{
    Task<INetworkInfoModel?> GetNetworkInfo();
}
