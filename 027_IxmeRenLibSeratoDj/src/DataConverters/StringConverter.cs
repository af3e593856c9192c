/*
 * Converts the data of title, artist, album and path chunks into a string by deleting every null
 * character in it; the base class refuses any other tag.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IxmeRen.Lib.SeratoDj.Const;
using IxmeRen.Lib.SeratoDj.DataConverters.Base;

namespace IxmeRen.Lib.SeratoDj.DataConverters;

public class StringConverter : ChunkDataConverterBase<string>
{
    /// <summary>
    /// Matches null characters; Regex.Replace removes every match.
    /// </summary>
    private const string RegexPattern = "\0";

    protected override List<string> SupportedTags { get; } = new()
    {
        Tags.TrackTitle,
        Tags.TrackArtist,
        Tags.TrackAlbum,
        Tags.TrackPath
    };

    protected override string ParseDataInternal(string rawData)
    {
        var regex = new Regex(RegexPattern);
        // For example, "A\0B\0" becomes "AB".
        return regex.Replace(rawData, string.Empty);
    }
}
