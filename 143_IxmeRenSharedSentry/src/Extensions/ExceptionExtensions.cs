/*
 * Turns an exception into a Sentry event and fills its capture scope by reading, through
 * reflection, the public properties of the exception's runtime type. ToSentryEvent copies
 * properties marked as additional info into the event contexts. ConfigureScopeFromException runs
 * inside the capture scope callback and attaches the files named by properties marked as
 * attachment paths.
 */
using System;
using System.Linq;
using System.Reflection;
using IxmeRen.Shared.Sentry.Attributes;
using Sentry;

namespace IxmeRen.Shared.Sentry.Extensions
{
	public static class ExceptionExtensions
	{
		public static SentryEvent ToSentryEvent(this Exception exception)
		{
			var sentryEvent = SentryEventBuilder.Build(exception);

			// Each value is formatted by string interpolation, so a null value becomes an empty
			// string rather than being skipped.
			exception.GetType().GetProperties()
				.Where(p => p.GetCustomAttribute<SentryEventAdditionalInfoAttribute>() != null)
				.ToList()
				.ForEach(p => sentryEvent.WithAdditionalInfo(p.Name, $"{p.GetValue(exception)}"));

			return sentryEvent;
		}

		public static void ConfigureScopeFromException(this Exception exception, Scope scope)
		{
			// A marked property that is null is skipped, so the capture scope callback does not throw.
			exception.GetType().GetProperties()
				.Where(p => p.GetCustomAttribute<SentryAttachmentFilePathAttribute>() != null)
				.ToList()
				.ForEach(p =>
				{
					var path = p.GetValue(exception)?.ToString();
					if (path != null)
						scope.AddAttachment(path);
				});
		}
	}
}
