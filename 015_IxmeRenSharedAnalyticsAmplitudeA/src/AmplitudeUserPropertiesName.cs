/*
 * Holds the user-property key strings shared by the provider's dictionary setup and lookups.
 */
namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics
{
    public static class AmplitudeUserPropertiesName
    {
        public const string Country = "country";
        public const string Ip = "ip";
        public const string Email = "email";
    }
}
