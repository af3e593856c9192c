/*
 * Marks an exception property whose value is attached to the captured event as a file path.
 */
using System;

namespace IxmeRen.Shared.Sentry.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class SentryAttachmentFilePathAttribute : Attribute
	{
	}
}
