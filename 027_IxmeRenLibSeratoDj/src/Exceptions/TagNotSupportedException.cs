/*
 * Thrown when a converter does not accept a chunk's tag; the message names the given tag, and
 * ExpectedTags holds the accepted tags joined with ", ".
 */
using System;
using System.Collections.Generic;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.SeratoDj.Exceptions;

public class TagNotSupportedException : Exception
{
    [SentryEventAdditionalInfo]
    public string ExpectedTags { get; }

    public TagNotSupportedException(string givenTag, IEnumerable<string> expectedTags)
        : base($"Tag {givenTag} is not supported")
    {
        ExpectedTags = string.Join(", ", expectedTags);
    }
}
