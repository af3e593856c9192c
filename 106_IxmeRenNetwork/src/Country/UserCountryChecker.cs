/*
 * Decides availability by checking the resolved network country against a list of unavailable
 * countries.
 */
using IxmeRen.Network.Models;
using IxmeRen.Network.Utils;

namespace IxmeRen.Network.Country;

public static class UserCountryChecker
{
    public static async Task<bool> CheckCountryAvailability(List<CountryModel> notAvailableCountries)
    {
        var userNetworkInfo = await NetworkInfoProvider.GetNetworkInfo();
        
        // The country codes are compared with ordinal, case-sensitive equality, and an empty list
        // yields true.
        return notAvailableCountries.All(x => x.CountryCode != userNetworkInfo.CountryCode);
    }
}
