using System;
using Sentry;

namespace IxmeRen.Shared.Sentry.Extensions
{
	/// <summary>
	/// Hands an event or an exception to the shared logger, as IxmeRenLogger.Logger.LogEvent and LogException do.
	/// </summary>
	public static class LoggingExtensions
	{
		public static void LogEvent(this SentryEvent sentryEvent, string info = "")
		{
			IxmeRenLogger.Logger.LogEvent(sentryEvent, info);
		}

		public static void LogException(this Exception exception, string info = "")
		{
			IxmeRenLogger.Logger.LogException(exception, info);
		}
	}
}
