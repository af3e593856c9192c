using System.Collections.Generic;
using System.IO;
using System.Text;
using IxmeRen.Lib.SeratoDj.Exceptions;
using IxmeRen.Lib.SeratoDj.Models;

namespace IxmeRen.Lib.SeratoDj.Writers;

public class CrateWriter
{
    private string _pathPrefix = "J";
    private string _previousPathPrefix = string.Empty;

    /// <summary>
    /// Overwrites any existing file at path. Tracks are written in list order; an empty list yields
    /// only the version and sort headers.
    /// </summary>
    public void CreateCrate(List<Track> tracks, string path)
    {
        using var stream = new FileStream(path, FileMode.Create, FileAccess.Write);
        using var writer = new BinaryWriter(stream, Encoding.UTF8);

        // Every tag and text is written as two bytes per character, low byte then a zero byte.
        WriteStringWithNullTerminator(writer, "vrsn");
        writer.Write(new byte[] { 0x00, 0x00, 0x00, 0x38 });

        WriteStringWithNullTerminator(writer, "8 1 . 0 / Serato Scratch Live Crate");

        WriteStringWithNullTerminator(writer, "osrt");
        writer.Write(new byte[] { 0x00, 0x00, 0x00, 0x13 });

        foreach (var track in tracks)
        {
            WriteSong(writer, track);
        }
    }

    private void WriteSong(BinaryWriter writer, Track track)
    {
        _previousPathPrefix = _pathPrefix;
        // The path prefix alternates between "J" and "L" from one track to the next, starting with
        // "J" on a new writer.
        WriteField(writer, "otrk", $"{_pathPrefix}ptrk   {track.Path}");
        _pathPrefix = _previousPathPrefix == "J" ? "L" : "J";
    }

    private static void WriteField(BinaryWriter writer, string tag, string value)
    {
        WriteStringWithNullTerminator(writer, tag);
        // Only one length byte is written, so a value longer than 255 characters wraps modulo 256.
        writer.Write(new byte[] { 0x00, 0x00, 0x00, (byte)value.Length });
        WriteStringWithNullTerminator(writer, value);
    }

    private static void WriteStringWithNullTerminator(BinaryWriter writer, string value)
    {
        foreach (var c in value)
        {
            writer.Write((byte)c);
            writer.Write((byte)0x00);
        }
    }
}
