/*
 * Marks an event class with the provider types that the analytics mediator should skip when
 * logging that event.
 */
using System;

namespace IxmeRen.Analytics.Abstractions.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class IgnoreAnalyticsProviderAttribute : Attribute
    {
        public Type[] IgnorableProviders { get; }
        
        public IgnoreAnalyticsProviderAttribute(params Type[] ignorableProviders)
        {
            // Stored as passed; a null or empty list makes the mediator skip no provider.
            IgnorableProviders = ignorableProviders;
        }
    }
}
