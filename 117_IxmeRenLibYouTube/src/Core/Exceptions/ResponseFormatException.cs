/*
 * Exception types for an authorized request built without user data and for a response whose
 * format could not be handled, carrying request and response details.
 */
using System;
using System.Net;
using RestSharp;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.YouTube.Core.Exceptions;

public class MissingUserDataException : Exception {
    public MissingUserDataException() : base("To create an authorized request, you need to provide UserData") {
    }
}

public class ResponseFormatException : FormatException {
    /// <summary>
    /// Status code and raw body are copied from the response here, while Url and RequestRowBody
    /// stay null until the caller sets them.
    /// </summary>
    public ResponseFormatException(string message, RestResponse response) : base(message, response.ErrorException) {
        StatusCode = response.StatusCode;
        ResponseRowBody = response.Content;
    }

    [SentryEventAdditionalInfo]
    public HttpStatusCode StatusCode { get; }

    [SentryEventAdditionalInfo]
    public string ResponseRowBody { get; }

    [SentryEventAdditionalInfo]
    public string Url { get; set; }

    [SentryEventAdditionalInfo]
    public string RequestRowBody { get; set; }
}
