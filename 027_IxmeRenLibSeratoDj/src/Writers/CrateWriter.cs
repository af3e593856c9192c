using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IxmeRen.Lib.SeratoDj.Exceptions;
using IxmeRen.Lib.SeratoDj.Models;

namespace IxmeRen.Lib.SeratoDj.Writers;

public class CrateWriter
{
    /// <summary>
    /// Overwrites any existing file at path. Tracks are written in list order; an empty list yields
    /// only the version and sort headers.
    /// </summary>
    public void CreateCrate(List<Track> tracks, string path)
    {
        using var stream = new FileStream(path, FileMode.Create, FileAccess.Write);
        using var writer = new BinaryWriter(stream, Encoding.UTF8);

        // Every chunk is a four-letter tag, the length of its data (four bytes, big-endian) and the
        // data; texts are UTF-16 big-endian, as ChunkParser reads them. The version text is 0x38
        // bytes long.
        WriteChunk(writer, "vrsn", Text("1.0/Serato ScratchLive Crate"));

        // The sort column: "#" (tvcn), not reversed (brev), 0x13 bytes in all.
        WriteChunk(writer, "osrt", Chunk("tvcn", Text("#")).Concat(Chunk("brev", new byte[] { 0x00 })).ToArray());

        foreach (var track in tracks)
        {
            WriteSong(writer, track);
        }
    }

    private static void WriteSong(BinaryWriter writer, Track track)
    {
        // A track of the crate is its file's path (ptrk) inside a track chunk (otrk).
        WriteChunk(writer, "otrk", Chunk("ptrk", Text(track.Path)));
    }

    private static void WriteChunk(BinaryWriter writer, string tag, byte[] data)
    {
        writer.Write(Chunk(tag, data));
    }

    private static byte[] Chunk(string tag, byte[] data)
    {
        var chunk = new byte[8 + data.Length];
        Encoding.ASCII.GetBytes(tag, 0, 4, chunk, 0);
        BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(4), (uint)data.Length);
        data.CopyTo(chunk, 8);
        return chunk;
    }

    private static byte[] Text(string value) => Encoding.BigEndianUnicode.GetBytes(value ?? string.Empty);
}
