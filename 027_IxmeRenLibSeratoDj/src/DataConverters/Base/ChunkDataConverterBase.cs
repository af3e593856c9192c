/*
 * Turns a parsed Chunk into a typed value. ParseData rejects a null chunk or null RawData, then
 * checks the tag against the subclass's SupportedTags, throwing TagNotSupportedException with that
 * list, and only then passes the raw text to ParseDataInternal.
 */
using System;
using System.Collections.Generic;
using IxmeRen.Lib.SeratoDj.Exceptions;
using IxmeRen.Lib.SeratoDj.Models;

namespace IxmeRen.Lib.SeratoDj.DataConverters.Base;

public abstract class ChunkDataConverterBase<T>
{
    protected abstract List<string> SupportedTags { get; }

    public T ParseData(Chunk chunk)
    {
        if (chunk == null)
        {
            throw new ArgumentNullException(nameof(chunk));
        }

        // Container chunks from ChunkParser keep RawData null, so they fail here instead of inside
        // a subclass.
        if (chunk.RawData == null)
        {
            throw new ArgumentException("Raw data cannot be null", nameof(chunk));
        }

        EnsureTagSupported(chunk.Tag);
        return ParseDataInternal(chunk.RawData);
    }

    protected abstract T ParseDataInternal(string rawData);

    private void EnsureTagSupported(string tag)
    {
        if (!SupportedTags.Contains(tag))
        {
            throw new TagNotSupportedException(tag, SupportedTags);
        }
    }
}
