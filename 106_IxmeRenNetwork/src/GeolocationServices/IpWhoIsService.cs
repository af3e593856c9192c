/*
 * Geolocation service that queries the ipwhois endpoint over plain HTTP and reads answers as
 * IpWhoIsNetworkInfoModel.
 */
using IxmeRen.Network.GeolocationServices.Base;
using IxmeRen.Network.Models.ServiceModels;

namespace IxmeRen.Network.GeolocationServices;

public class IpWhoIsService : GeolocationServiceBase<IpWhoIsNetworkInfoModel>
{
    protected override string Url => "http://ipwho.is";
}
