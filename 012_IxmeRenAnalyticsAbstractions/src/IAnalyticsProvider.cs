/*
 * Contract shared by analytics providers and the mediator: log an event object, or set a keyed
 * user property.
 */
namespace IxmeRen.Analytics.Abstractions
{
    public interface IAnalyticsProvider
    {
        void LogEvent(object @event);
        void SetUserProperty(AnalyticsUserPropertiesEnum key, string value);
    }

    public enum AnalyticsUserPropertiesEnum
    {
        LicenseType,
        Country,
        Ip,
        Email
    }
}
