/*
 * Immutable pairing of a country code, compared against geolocation results, with a country name.
 */
namespace IxmeRen.Network.Models;

public class CountryModel
{
    public string CountryCode { get; }
    public string Country { get; }
    
    public CountryModel(string countryCode, string country)
    {
        CountryCode = countryCode;
        Country = country;
    }
}
