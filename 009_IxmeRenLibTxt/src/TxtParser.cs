/*
 * Reads a text file line by line and turns the lines into tracks, a playlist, artists or albums.
 * Track lines are split on " - ", and each field is taken from the position its key holds in
 * TxtFormat, so TxtFormat must be set before GetTracks or GetPlaylist. Album lines must match a
 * pattern of the form "album - artist". Track and album lines that fail are kept as exceptions in
 * FailedToParse, and reading continues with the next line.
 */
using IxmeRen.Lib.Txt.Exceptions;
using IxmeRen.Lib.Txt.Models;
using IxmeRen.Abstractions.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DynamicData;
using System;

namespace IxmeRen.Lib.Txt;

public class TxtParser
{
    private const string TitleKey = "Title";
    private const string AlbumKey = "Album";
    private const string ArtistKey = "Artist";
    private const string AlbumParseError = "Line is not album.";
    /// <summary>
    /// Two groups are joined by a literal " - ". Inside the class, !-. is a range that includes the
    /// hyphen, so a group can itself contain " - ". With greedy backtracking, "A - B - C" gives
    /// Album "A - B" and Artist "C". The pattern has no anchors, so a match may start partway into
    /// a line.
    /// </summary>
    private const string RegexAlbumPattern =
        @"\s*(?<Album>[a-zA-Z1-9\s\w""'!-.\[\]?∗“”…″]{1,}) - (?<Artist>[a-zA-Z1-9\s\w""'!-.\[\]?∗“”…″]{1,})";

    private static readonly Regex AlbumRegex = new(RegexAlbumPattern, RegexOptions.IgnoreCase);
    /// <summary>
    /// Maps each field key to its position in a split track line. It is rebuilt from TxtFormat at
    /// the start of every GetTracks call.
    /// </summary>
    private Dictionary<string, int> _trackDataIndexes;

    /// <summary>
    /// The layout of a track line, for example "Artist - Title". A null value makes the Split in
    /// UpdateTrackIndexes throw.
    /// </summary>
    public string TxtFormat { get; set; }

    public async Task<TxtParseResult<List<Track>>> GetTracks(string filePath, Encoding encoding)
    {
        // The indexes are refreshed first so that they match the current TxtFormat before any line
        // is split.
        UpdateTrackIndexes();
        var parseResult = new TxtParseResult<List<Track>>()
        {
            Result = new List<Track>()
        };

        var lines = await ReadLinesAsync(filePath, encoding);
        foreach (var line in lines)
            try
            {
                // With TxtFormat "Artist - Title", the line "X - Y" gives Artist "X" and Title
                // "Y". Album is empty because "Album" has no position in that format.
                var splitLine = line.Split(" - ");
                var track = new Track
                {
                    Title = TryGetTrackPropertyValue(splitLine, TitleKey),
                    Artist = TryGetTrackPropertyValue(splitLine, ArtistKey),
                    Album = TryGetTrackPropertyValue(splitLine, AlbumKey),
                    Path = filePath,
                    NameToSend = line
                };
                parseResult.Result.Add(track);
            }
            catch (Exception e)
            {
                // The raw line becomes the message, and the active format travels with it.
                parseResult.FailedToParse.Add(new TrackParsingException(line, TxtFormat, e));
            }

        return parseResult;
    }

    public async Task<TxtParseResult<Playlist>> GetPlaylist(string filePath, Encoding encoding)
    {
        var tracksResult = await GetTracks(filePath, encoding);
        var titleWithExtension = System.IO.Path.GetFileName(filePath);
        // Every case-sensitive ".txt" is removed, so "mix.txt" becomes "mix" but "mix.TXT" is left
        // unchanged.
        var title = titleWithExtension.Replace(".txt", "");
        var playlist = new Playlist
        {
            Id = filePath,
            Title = title,
            Tracks = tracksResult.Result
        };
        var parseResult = new TxtParseResult<Playlist>()
        {
            Result = playlist,
            FailedToParse = tracksResult.FailedToParse
        };
        return parseResult;
    }

    public async Task<TxtParseResult<List<Artist>>> GetArtists(string filePath, Encoding encoding)
    {
        var parseResult = new TxtParseResult<List<Artist>>()
        {
            Result = new List<Artist>()
        };

        var lines = await ReadLinesAsync(filePath, encoding);
        // Every line read becomes an artist, so there is no failure path here and FailedToParse
        // stays empty.
        foreach (var line in lines)
        {
            var artist = new Artist
            {
                Id = filePath,
                Name = line
            };
            parseResult.Result.Add(artist);
        }

        return parseResult;
    }

    public async Task<TxtParseResult<List<Album>>> GetAlbums(string filePath, Encoding encoding)
    {
        var parseResult = new TxtParseResult<List<Album>>()
        {
            Result = new List<Album>()
        };

        var lines = await ReadLinesAsync(filePath, encoding);
        foreach (var line in lines)
            try
            {
                var matched = AlbumRegex.Match(line);
                if (!matched.Success)
                {
                    // Throwing sends a non-matching line into the catch below, which records it as
                    // a failure.
                    throw new Exception(AlbumParseError);
                }

                var album = new Album
                {
                    Id = filePath,
                    Title = matched.Groups[AlbumKey].ToString().Trim(),
                    Artist = matched.Groups[ArtistKey].ToString().Trim(),
                    NameToSend = line
                };
                parseResult.Result.Add(album);
            }
            catch (Exception e)
            {
                // Album failures use the base exception type, because no format applies to album
                // lines.
                parseResult.FailedToParse.Add(new TxtParsingException(line, e));
            }

        return parseResult;
    }

    private string TryGetTrackPropertyValue(string[] splitLines, string key)
    {
        try
        {
            // An index of -1, or one past the end (Title at position 1 on the line "X"), throws,
            // and the catch returns an empty string.
            return splitLines[_trackDataIndexes[key]].Trim();
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    private void UpdateTrackIndexes()
    {
        // The format is split on the same separator as the data lines, so the positions in both
        // line up.
        var splitLines = TxtFormat.Split(" - ");
        _trackDataIndexes = new Dictionary<string, int>
        {
            { TitleKey, splitLines.IndexOf(TitleKey) },
            { AlbumKey, splitLines.IndexOf(AlbumKey) },
            { ArtistKey, splitLines.IndexOf(ArtistKey) }
        };
    }

    private Task<string[]> ReadLinesAsync(string filePath, Encoding encoding)
    {
        return filePath.ReadAllLinesWithoutEmptyAsync(encoding);
    }
}
