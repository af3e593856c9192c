/*
 * Wraps a failure during iHeartRadio authorisation, keeps the inner exception, and carries the
 * profile and session identifiers that were in use.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.iHeartRadio.Exceptions
{
    public class IHeartRadioAuthorizationException : Exception
    {
        public IHeartRadioAuthorizationException(string message, string profileId, string sessionId, Exception exception) : base(message, exception)
        {
            ProfileId = profileId;
            SessionId = sessionId;
        }

        /// <summary>
        /// Both identifiers have the same attribute, so code that reads it can report them with the
        /// error; the constructor sets them and they stay writable afterwards.
        /// </summary>
        [SentryEventAdditionalInfo]
        public string ProfileId { get; set; }
        [SentryEventAdditionalInfo]
        public string SessionId { get; set; }
    }
}
