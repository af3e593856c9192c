/*
 * Thrown when neither title selector gives any text. It carries the id, the original address and
 * the whole loaded HTML document, each tagged as extra error info, so the failing page stays with
 * the error.
 */
using System;
using HtmlAgilityPack;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.AmazonPrimeVideo.Exceptions;

public class TitleNotFoundException : Exception
{
    [SentryEventAdditionalInfo]
    public string Id { get; set; }
    [SentryEventAdditionalInfo]
    public string Address { get; set; }
    [SentryEventAdditionalInfo]
    public HtmlDocument Document { get; set; }

    public TitleNotFoundException(string message, string id, string address, HtmlDocument document) : base(message)
    {
        this.Id = id;
        this.Address = address;
        this.Document = document;
    }
}
