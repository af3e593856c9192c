/*
 * Fluent helpers that change a Sentry event and return that same event, so calls can be chained.
 */
using Sentry;

namespace IxmeRen.Shared.Sentry.Extensions
{
	public static class SentryEventExtensions
	{
		public static SentryEvent WithVisibleTag(this SentryEvent sentryEvent, bool value)
		{
			sentryEvent.SetTag("visible", value.ToString());
			return sentryEvent;
		}

		public static SentryEvent WithAdditionalInfo(this SentryEvent sentryEvent, string key, string value)
		{
			// TryAdd leaves an existing key unchanged, so for a repeated key the first value wins.
			sentryEvent.Contexts.TryAdd(key, value);
			return sentryEvent;
		}
	}
}
