/*
 * Defines an exception for a failed Spotify Web API response. It records the status and message of
 * an optional Error, plus optional playlist or paging context, each property marked with
 * SentryEventAdditionalInfo. Both richer constructors chain to the basic one, so the error fields
 * are always filled first.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;
using SpotifyAPI.Web.Models;

namespace SpotifyAPI.Web.Exceptions;

public class SpotifyResponseException : Exception
{
    [SentryEventAdditionalInfo]
    public int? ErrorStatus { get; set; }

    [SentryEventAdditionalInfo]
    public string? ErrorMessage { get; set; }

    [SentryEventAdditionalInfo]
    public string? PlaylistId { get; set; }

    [SentryEventAdditionalInfo]
    public uint? Offset { get; set; }

    [SentryEventAdditionalInfo]
    public uint? Limit { get; set; }

    [SentryEventAdditionalInfo]
    public int? ItemsCount { get; set; }

    [SentryEventAdditionalInfo]
    public int? Total { get; set; }

    [SentryEventAdditionalInfo]
    public int? ExpectedTotal { get; set; }

    public SpotifyResponseException(string message, Error? error) : base(message)
    {
        // A null error leaves both ErrorStatus and ErrorMessage null, while the base message text
        // is still kept.
        ErrorStatus = error?.Status;
        ErrorMessage = error?.Message;
    }

    public SpotifyResponseException(string message, string playlistId, Error? error) : this(message, error)
    {
        PlaylistId = playlistId;
    }

    /// <summary>
    /// Paging context: ExpectedTotal is always set here, but ItemsCount and Total can be passed as
    /// null.
    /// </summary>
    public SpotifyResponseException(
        string message, Error? error, uint offset, uint limit, int? itemsCount, int? total, int expectedTotal)
            : this(message, error)
    {
        Offset = offset;
        Limit = limit;
        ItemsCount = itemsCount;
        Total = total;
        ExpectedTotal = expectedTotal;
    }
}
