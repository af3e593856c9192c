using System;
using System.Collections.Generic;
using Sentry;

namespace IxmeRen.Shared.Sentry.Interfaces
{
	public interface IIxmeRenLogger
	{
		/// <summary>
		/// Records the message as a breadcrumb for later events and as an info log line.
		/// </summary>
		void LogInfo(string message);

		/// <summary>
		///     Sends exception to sentry
		/// </summary>
		/// <param name="exception">Exception</param>
		/// <param name="info">Additional info to log with exception</param>
		void LogException(Exception exception, string info = "");

		/// <summary>
		///     Sends exceptions to sentry
		/// </summary>
		/// <param name="exceptions">Collection of exceptions</param>
		/// <param name="info">Additional info to log with exceptions</param>
		void LogExceptions(IEnumerable<Exception> exceptions, string info = "");

		/// <summary>
		///     Sends <see cref="T:Sentry.SentryEvent" /> to sentry
		/// </summary>
		/// <param name="sentryEvent"><see cref="T:Sentry.SentryEvent" /> to be sent</param>
		/// <param name="info">Additional info to log with </param>
		void LogEvent(SentryEvent sentryEvent, string info = "");
	}
}
