/*
 * Pairs country and IP for AmplitudeEventBody, which copies both into its top-level country and ip
 * fields.
 */
namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Models
{
    public class AmplitudeGeolocationInfo
    {
        public AmplitudeGeolocationInfo(string country, string ip)
        {
            Country = country;
            Ip = ip;
        }
        
        public string Country { get; }
        
        public string Ip { get; }
    }
}
