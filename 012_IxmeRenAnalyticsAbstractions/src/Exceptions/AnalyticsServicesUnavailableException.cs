/*
 * Exception for a failed analytics provider, holding the provider's name; the base provider wraps
 * each send error in it.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Analytics.Abstractions.Exceptions
{
    public class AnalyticsServicesUnavailableException : System.Exception
    {
        [SentryEventAdditionalInfo]
        public string ProviderName { get; set; }
        
        /// <summary>
        /// For example, providerName "Foo" gives the message "Foo analytics provider is
        /// unavailable".
        /// </summary>
        public AnalyticsServicesUnavailableException(string providerName, System.Exception innerException) :
            base($"{providerName} analytics provider is unavailable", innerException)
        {
            ProviderName = providerName;
        }
    }
}
