/*
 * Common shape of geolocation answers: a public IP address and a country code, both nullable.
 */
namespace IxmeRen.Network.Interfaces;

public interface INetworkInfoModel
{
    string? IpAddress { get; set; }
    
    string? CountryCode { get; set; }
}
