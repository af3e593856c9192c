using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.LetrasMusBr.Exceptions;

/// <summary>
/// Letrasmusbr Authorization Exception <see cref="AuthorizationException"/>
/// </summary>
internal class LetrasMusBrAuthorizationException : AuthorizationException
{
    /// <summary>
    /// Full server response
    /// </summary>
    [SentryEventAdditionalInfo]
    public string? Response { get; set; }
    
    /// <inheritdoc cref="LetrasMusBrAuthorizationException"/>
    public LetrasMusBrAuthorizationException(string message, string? response) 
        : base(message)
    {
        // The raw body is kept for the Sentry event, because the message alone does not show why
        // sign-in failed.
        Response = response;
    }
}
