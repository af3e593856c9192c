/*
 * Creates Sentry events from either an exception or a plain message text.
 */
using System;
using Sentry;

namespace IxmeRen.Shared.Sentry
{
	public static class SentryEventBuilder
	{
		public static SentryEvent Build(Exception ex)
		{
			return new SentryEvent(ex);
		}

		public static SentryEvent Build(string message)
		{
			return new SentryEvent
			{
				Message = new SentryMessage
				{
					Message = message
				}
			};
		}
	}
}
