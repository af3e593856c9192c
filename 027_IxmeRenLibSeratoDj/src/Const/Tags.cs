/*
 * Four-character chunk tags compared against each parsed Chunk.Tag; array tags make ChunkParser
 * read nested chunks, and track tags select StringConverter.
 */
namespace IxmeRen.Lib.SeratoDj.Const;

internal static class Tags
{
    public const string TrackTitle = "tsng";
    public const string TrackArtist = "tart";
    public const string TrackAlbum = "talb";
    public const string TrackPath = "pfil";

    public const string ArrayOfSessions = "oses";
    public const string ArrayOfTracks = "oent";
    public const string ArrayOfTrackTypes = "otrk";
    public const string ArrayOfChunks = "adat";
    public const string Date = "\0\0\05";
}
