/*
 * Marks an exception property whose value is added to the event contexts under the property name.
 */
using System;

namespace IxmeRen.Shared.Sentry.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class SentryEventAdditionalInfoAttribute : Attribute
	{
	}
}
