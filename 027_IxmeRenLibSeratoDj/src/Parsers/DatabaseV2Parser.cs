/*
 * Reads a whole database file into memory, parses it into top-level chunks, and builds one Track
 * for each non-empty track chunk. Only the direct children of those chunks are read.
 * StringConverter converts the title, artist, album and path tags and drops their null characters,
 * other tags are ignored, and a missing tag leaves its field empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.SeratoDj.Const;
using IxmeRen.Lib.SeratoDj.DataConverters;
using IxmeRen.Lib.SeratoDj.Models;

namespace IxmeRen.Lib.SeratoDj.Parsers;

public static class DatabaseV2Parser
{
    /// <summary>
    /// Shared by every call; ParseData keeps no state between calls.
    /// </summary>
    private static readonly StringConverter StringConverter = new();

    public static async Task<IEnumerable<Track>> GetTracks(string databasePath)
    {
        if (databasePath == null)
        {
            throw new ArgumentNullException(nameof(databasePath));
        }

        if (!Path.Exists(databasePath))
        {
            throw new FileNotFoundException($"File {databasePath} not found");
        }

        List<Track> result = new();

        var file = await File.ReadAllBytesAsync(databasePath);

        // The whole file is one chunk range; any malformed chunk throws InvalidDataException, and
        // then no tracks are returned.
        var root = await ChunkParser.ParseChunkArray(file, 0, file.Length);
        var tracks = root.Where(x => x.Tag == Tags.ArrayOfTrackTypes && x.Children.Count != 0);
        foreach (var track in tracks)
        {
            var title = string.Empty;
            var artist = string.Empty;
            var album = string.Empty;
            var path = string.Empty;

            // If a tag appears twice in one track, the later chunk wins.
            foreach (var trackChunk in track.Children)
            {
                switch (trackChunk.Tag)
                {
                    case Tags.TrackTitle:
                        title = StringConverter.ParseData(trackChunk);
                        break;
                    case Tags.TrackArtist:
                        artist = StringConverter.ParseData(trackChunk);
                        break;
                    case Tags.TrackAlbum:
                        album = StringConverter.ParseData(trackChunk);
                        break;
                    case Tags.TrackPath:
                        path = StringConverter.ParseData(trackChunk);
                        break;
                }
            }

            result.Add(new Track
            {
                Title = title,
                Artist = artist,
                Album = album,
                Path = path
            });
        }

        return result;
    }
}
