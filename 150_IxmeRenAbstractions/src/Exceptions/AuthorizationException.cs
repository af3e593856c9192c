using System;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// The user is not signed in to a service, or the service refused the sign-in or session.
    /// Callers catch it apart from other errors to ask for a new sign-in.
    /// </summary>
    public class AuthorizationException : Exception
    {
        public AuthorizationException()
        {
        }

        public AuthorizationException(string message) : base(message)
        {
        }

        public AuthorizationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
