/*
 * Geolocation service that queries the ip-api JSON endpoint over plain HTTP and reads answers as
 * IpApiNetworkInfoModel.
 */
using IxmeRen.Network.GeolocationServices.Base;
using IxmeRen.Network.Models.ServiceModels;

namespace IxmeRen.Network.GeolocationServices;

public class IpApiService : GeolocationServiceBase<IpApiNetworkInfoModel>
{
    protected override string Url => "http://ip-api.com/json";
}
