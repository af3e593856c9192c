/*
 * Reads a byte buffer as a sequence of chunks, each an eight-byte header (four tag bytes, then a
 * big-endian data length) followed by that many data bytes. ParseChunkArray walks a range by
 * calling ParseChunk, which for array tags calls ParseChunkArray again, so nested containers
 * become a Chunk tree. Bounds are checked before reading, and InvalidDataException is thrown for
 * any chunk that runs past its range.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Lib.SeratoDj.Const;
using IxmeRen.Lib.SeratoDj.Helpers;
using IxmeRen.Lib.SeratoDj.Models;

namespace IxmeRen.Lib.SeratoDj.Parsers;

public static class ChunkParser
{
    private const int TagSectionSize = 4;
    private const int LengthSectionSize = 4;
    private const int DateSectionSize = 4;

    private const int HeaderSize = 8; // Tag length (4) + Length (4)

    private static async Task<ChunkNode> ParseChunk(byte[] buffer, int offset)
    {
        // Guards both header reads: at least eight bytes must remain after offset.
        if (offset < 0 || buffer.Length - offset < HeaderSize)
        {
            throw new InvalidDataException($"Chunk header at offset {offset} exceeds the buffer size {buffer.Length}");
        }

        var tag = UIntConverter.ConvertToString(
            BinaryPrimitives.ReadUInt32BigEndian(
                buffer.AsSpan(offset, TagSectionSize)));

        var length = BinaryPrimitives.ReadUInt32BigEndian(
            buffer.AsSpan(offset + LengthSectionSize, LengthSectionSize));

        // The comparison is done as uint so that a huge declared length cannot overflow; for
        // example, a 100-byte buffer with a chunk at offset 10 allows at most 82 data bytes.
        if (length > (uint)(buffer.Length - offset - HeaderSize))
        {
            throw new InvalidDataException($"Chunk length {length} at offset {offset} exceeds the buffer size {buffer.Length}");
        }

        string? rawData = null;
        var children = new List<Chunk>();

        switch (tag)
        {
            case Tags.ArrayOfSessions:
            case Tags.ArrayOfTracks:
            case Tags.ArrayOfTrackTypes:
            case Tags.ArrayOfChunks:
                // Children lie between the end of this header and the end of its data.
                children.AddRange(await ParseChunkArray(buffer, offset + HeaderSize, offset + (int)length + HeaderSize));
                break;
            case "\0\0\0\u0001":
            case "\0\0\0\u000F":
            case Tags.Date:
                // These tags take the first four data bytes as a big-endian number written as
                // decimal text, which DateConverter parses back; Next skips any bytes past those
                // four.
                rawData = BinaryPrimitives.ReadUInt32BigEndian(buffer.AsSpan(offset + HeaderSize, DateSectionSize)).ToString();
                break;
            default:
                rawData = Encoding.BigEndianUnicode.GetString(buffer, offset + HeaderSize, (int)length);
                break;
        }

        return new ChunkNode
        {
            Chunk = new Chunk { RawData = rawData, Length = length, Tag = tag, Children = children },
            Next = offset + (int)length + HeaderSize
        };
    }

    public static async Task<List<Chunk>> ParseChunkArray(byte[] buffer, int startIndex, int endIndex)
    {
        var result = new List<Chunk>();
        while (startIndex < endIndex)
        {
            var node = await ParseChunk(buffer, startIndex);

            // A child whose data runs past its parent's end fails here, even if it fits within the
            // buffer.
            if (node.Next > endIndex)
            {
                throw new InvalidDataException($"Chunk at offset {startIndex} exceeds its enclosing range ending at {endIndex}");
            }

            startIndex = node.Next;
            result.Add(node.Chunk);
        }

        return result;
    }
}
