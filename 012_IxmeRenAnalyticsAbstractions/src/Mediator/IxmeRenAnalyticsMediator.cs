/*
 * Passes each call on to the injected analytics providers, and itself implements
 * IAnalyticsProvider so it can be used in place of one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IxmeRen.Analytics.Abstractions.Attributes;

namespace IxmeRen.Analytics.Abstractions.Mediator
{
    public class IxmeRenAnalyticsMediator : IIxmeRenAnalyticsMediator, IAnalyticsProvider
    {
        private readonly IEnumerable<IAnalyticsProvider> _analyticsProviders;

        public IxmeRenAnalyticsMediator(IEnumerable<IAnalyticsProvider> analyticsProviders)
        {
            _analyticsProviders = analyticsProviders;
        }

        public void LogEvent(object @event)
        {
            // A provider is skipped only when the event's class lists its exact runtime type in
            // IgnoreAnalyticsProviderAttribute, so subclasses are not matched. A missing attribute
            // or list gives null, not true, so the provider is kept. A null event throws once
            // there is a provider.
            _analyticsProviders
                .Where(p => @event.GetType().GetCustomAttribute<IgnoreAnalyticsProviderAttribute>()?
                    .IgnorableProviders?.Contains(p.GetType()) != true)
                .ToList()
                .ForEach(p => p.LogEvent(@event));
        }

        public void SetUserProperty(AnalyticsUserPropertiesEnum key, string value)
        {
            // User properties go to every provider, with no attribute filtering.
            _analyticsProviders
                .ToList()
                .ForEach(p => p.SetUserProperty(key, value));
        }
    }
}
