/*
 * Exception LoginToZvooq throws when the login request returns a non-200 status.
 */
using System;

namespace ZvooqApiClient
{
    public class AuthorizationException : Exception
    {
        public AuthorizationException() : base() { }
        public AuthorizationException(string message) : base(message) { }
    }
}
