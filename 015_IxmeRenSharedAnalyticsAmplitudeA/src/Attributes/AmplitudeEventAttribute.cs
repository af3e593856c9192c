/*
 * Marks an event class with the name sent as event_type; LogEventInternal rejects a class without
 * it or with a null name.
 */
using System;

namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AmplitudeEventAttribute : Attribute
    {
        public AmplitudeEventAttribute(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; }
    }
}
