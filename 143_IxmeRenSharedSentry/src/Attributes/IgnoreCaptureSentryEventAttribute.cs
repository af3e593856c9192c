/*
 * Exception classes marked with this are logged to Serilog but not captured by Sentry.
 */
using System;

namespace IxmeRen.Shared.Sentry.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public class IgnoreCaptureSentryEventAttribute : Attribute
	{
	}
}
