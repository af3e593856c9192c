/*
 * Sends log calls to Serilog and Sentry through one shared static instance. Info messages become
 * Sentry breadcrumbs and Serilog information entries. Exceptions are turned into events and
 * written to Serilog as errors. Unless the exception type carries the ignore attribute, each event
 * is then captured by Sentry at warning level, with attachments taken from the exception's marked
 * properties. SerilogLogger is optional: while it is null, only Sentry receives data.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IxmeRen.Shared.Sentry.Extensions;
using IxmeRen.Shared.Sentry.Interfaces;
using Sentry;
using Serilog;

namespace IxmeRen.Shared.Sentry
{
	public class IxmeRenLogger : IIxmeRenLogger
	{
		public static readonly IIxmeRenLogger Logger = new IxmeRenLogger();
		public static ILogger SerilogLogger { get; set; }

		public void LogInfo(string message)
		{
			SentrySdk.AddBreadcrumb(message);
			SerilogLogger?.Information(message);
		}

		public void LogException(Exception exception, string info = "")
		{
			LogEvent(exception.ToSentryEvent(), info);
		}

		public void LogExceptions(IEnumerable<Exception> exceptions, string info = "")
		{
			foreach (var exception in exceptions) LogEvent(exception.ToSentryEvent(), info);
		}

		public void LogEvent(SentryEvent sentryEvent, string info = "")
		{
			if (sentryEvent == null) throw new ArgumentNullException(nameof(sentryEvent));

			// Serilog is written before the ignore check, so ignored exception types still reach
			// Serilog.
			SerilogLogger?.Error(sentryEvent.Exception, info);

			if (sentryEvent.Exception?.GetType().GetCustomAttribute<Attributes.IgnoreCaptureSentryEventAttribute>() !=
			    null) return;

			SentrySdk.CaptureEvent(
				sentryEvent,
				scope =>
				{
					scope.Level = SentryLevel.Warning;
					if (sentryEvent.Exception == null) return;

					sentryEvent.Exception.ConfigureScopeFromException(scope);
				});
		}
	}
}
