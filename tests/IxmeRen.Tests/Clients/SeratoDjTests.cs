/*
 * Builds a small database file out of tagged chunks and checks that DatabaseV2Parser.GetTracks
 * reads one track's tags from it. Chunk frames any payload with its tag and length, and Text
 * stores a string as UTF-16 big-endian bytes. The file holds a vrsn chunk followed by one otrk
 * chunk that nests the tag chunks of a single track.
 */
using System.Buffers.Binary;
using System.Text;
using IxmeRen.Lib.SeratoDj.Parsers;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class SeratoDjTests
{
    // A chunk: 4-byte tag, 4-byte big-endian length, payload.
    private static byte[] Chunk(string tag, byte[] payload)
    {
        var result = new byte[8 + payload.Length];
        Encoding.ASCII.GetBytes(tag).CopyTo(result, 0);
        // The length counts only the payload, not the 8-byte header. For example, Text of 'Artist'
        // gives a length of 12, two bytes per character.
        BinaryPrimitives.WriteUInt32BigEndian(result.AsSpan(4), (uint)payload.Length);
        payload.CopyTo(result, 8);
        return result;
    }

    private static byte[] Text(string tag, string value) => Chunk(tag, Encoding.BigEndianUnicode.GetBytes(value));

    [Fact]
    public async Task GetTracks_ReadsTheTagsOfEachTrackOfTheDatabase()
    {
        // The title ends with a NUL character, and the result is expected without it.
        var track = Chunk("otrk", Text("tsng", "Title\0").Concat(Text("tart", "Artist"))
            .Concat(Text("talb", "Album")).Concat(Text("pfil", "music/a.mp3")).ToArray());
        var path = Path.GetTempFileName();
        await File.WriteAllBytesAsync(path, Text("vrsn", "2.0/Serato Scratch LIVE Database").Concat(track).ToArray());

        try
        {
            var result = Assert.Single(await DatabaseV2Parser.GetTracks(path));

            Assert.Equal(("Title", "Artist", "Album", "music/a.mp3"), (result.Title, result.Artist, result.Album, result.Path));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
