/*
 * Marks a public property of an event class to be sent as an event property; with no name, or an
 * empty one, the property's own name becomes the key.
 */
using System;

namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AmplitudeEventParameterAttribute : Attribute
    {
        public AmplitudeEventParameterAttribute()
        {
        }

        public AmplitudeEventParameterAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
