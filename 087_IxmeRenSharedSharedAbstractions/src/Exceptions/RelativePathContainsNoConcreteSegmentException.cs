/*
 * Exception for a relative path that has no concrete segment; the path is kept in a property
 * marked SentryEventAdditionalInfo.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Exceptions
{
    public class RelativePathContainsNoConcreteSegmentException : Exception
    {
        [SentryEventAdditionalInfo] public string Path { get; set; }

        public RelativePathContainsNoConcreteSegmentException(string path) : base(
            "Given relative path contains no concrete parts")
        {
            Path = path;
        }
    }
}
