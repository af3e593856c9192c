using System.IO;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Rekordbox.Models;
using System.Globalization;
using System.Xml;

namespace IxmeRen.Lib.Rekordbox.Helpers;

public static class RekordboxHelper
{
    private const string MinimalStartPosition = "0.001";
    private const int MaxStartNumberCount = 3;

    public static void AppendPositionMarks(XmlNode track, List<RekordboxHotCue> trackMarkers, XmlDocument document)
    {
        // One past the Num of the last existing mark, or 0 when there is none. A marker without Num
        // gets this value plus its index in trackMarkers.
        var numLast = GetLastHotCueNum(track);
        var numNext = track.SelectSingleNode("POSITION_MARK") == null ? 0 : numLast + 1;

        for (var i = 0; i < trackMarkers.Count; i++)
        {
            var marker = trackMarkers[i];

            var trackMarkerEl = document.CreateElement("POSITION_MARK");
            trackMarkerEl.SetAttribute("Name", marker.Name);
            trackMarkerEl.SetAttribute("Type", string.IsNullOrEmpty(marker.Type) ? "0" : marker.Type);

            // A Start of exactly "0" becomes 0.001; other values are parsed with invariant culture
            // and rounded to three places, e.g. "12.34567" gives "12.346". A Start that is not a
            // number makes decimal.Parse throw.
            trackMarkerEl.SetAttribute("Start", marker.Start == "0"
                ? MinimalStartPosition
                : Math.Round(decimal.Parse(marker.Start, CultureInfo.InvariantCulture), 3)
                    .ToString(CultureInfo.InvariantCulture));
            trackMarkerEl.SetAttribute("Num", string.IsNullOrEmpty(marker.Num) ? (numNext + i).ToString() : marker.Num);

            trackMarkerEl.SetAttribute("Red", marker.Red);
            trackMarkerEl.SetAttribute("Green", marker.Green);
            trackMarkerEl.SetAttribute("Blue", marker.Blue);

            track.AppendChild(trackMarkerEl);
        }
    }

    /// <summary>
    /// Writes Entries as the id count and one TRACK child with a Key per id, in list order,
    /// duplicates included.
    /// </summary>
    public static XmlElement CreatePlaylistElement(XmlDocument doc, RekordboxPlaylist playlist)
    {
        XmlElement playlistElement = doc.CreateElement("NODE");
        playlistElement.SetAttribute("Name", playlist.Title);
        playlistElement.SetAttribute("Type", "1");
        playlistElement.SetAttribute("KeyType", "0");
        playlistElement.SetAttribute("Entries", playlist.TrackIds.Count.ToString());

        foreach (var id in playlist.TrackIds)
        {
            XmlElement childTrackElement = doc.CreateElement("TRACK");
            childTrackElement.SetAttribute("Key", id);
            playlistElement.AppendChild(childTrackElement);
        }

        return playlistElement;
    }

    public static string ConfigureTrackPath(string path)
    {
        var dirPath = Path.GetDirectoryName(path);
        var fileName = Uri.EscapeDataString(Path.GetFileName(path));

        // Each folder name is escaped as the file name is; a drive's colon stays as it is.
        var prefix = string.IsNullOrEmpty(dirPath) ? string.Empty : string.Join("/", dirPath.Replace(@"\", "/").Split('/')
            .Select(part => Uri.EscapeDataString(part).Replace("%3A", ":"))) + "/";

        return "file://localhost/" + prefix + fileName;
    }

    /// <summary>
    /// Returns the Num of the last POSITION_MARK in document order, not the largest: marks numbered
    /// 5 then 1 give 1. Returns 0 when there is none; int.Parse throws if a Num is not an integer.
    /// </summary>
    private static int GetLastHotCueNum(XmlNode track)
    {
        var numLast = 0;
        foreach (XmlNode childNode in track.ChildNodes)
        {
            if (childNode.Name == "POSITION_MARK")
            {
                numLast = int.Parse(childNode.GetAttributeValueOrDefault("Num"));
            }
        }

        return numLast;
    }
}
