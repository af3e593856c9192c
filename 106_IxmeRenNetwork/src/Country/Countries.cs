/*
 * Holds shared CountryModel instances, so callers reuse one object per country.
 */
using IxmeRen.Network.Models;

namespace IxmeRen.Network.Country;

public static class Countries
{
    public static readonly CountryModel Ukraine = new("UA", "Ukraine");
}
