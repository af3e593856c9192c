/*
 * Reads a saved Sonos playlist file as XML and turns each item element into a Track inside a
 * single XmlPlaylist named after the file. Parse reads the text with the given encoding, strips a
 * fixed marker string and loads the result with XDocument. It then gathers every element whose
 * local name is item, whatever its namespace or depth, and ParseTracks maps each one. One lazily
 * created instance is shared through GetInstance.
 */
using System.IO;
using System.Net;
using System.Text;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Helper.ITunes;
using IxmeRen.Lib.Xml.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using System.Xml.Linq;

namespace IxmeRen.Lib.Sonos.Parsers
{
    public class SonosParser : IFileParser<XmlPlaylist>, IContentIdentifier
    {
        private const string TrackNode = "item";
        private const string TrackTitleNode = "title";
        private const string TrackArtistNode = "creator";
        private const string TrackAlbumName = "album";
        private const string TrackDurationName = "res";
        private const string DurationAttribute = "duration";
        private const string XmlEscapeText = "o;?";
        private const string IdNameAttribute = "id";

        private static SonosParser _instance;

        public string ContentIdentifier => "x-sonos-http";

        private SonosParser()
        {
        }

        public static SonosParser GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SonosParser();
            }

            return _instance;
        }

        public async Task<List<XmlPlaylist>> Parse(string path, Encoding encoding)
        {
            var content = await DataReadWriter.ReadAllTextAsync(path, encoding);
            var parsedContent = XDocument.Parse(EscapeSonosFormat(content))
                .Descendants()
                .Where(x => x.Name.LocalName == TrackNode)
                .ToList();
            return new List<XmlPlaylist>
            {
                new XmlPlaylist
                {
                    // The file path itself serves as the playlist id, and the file name without
                    // its extension becomes the name.
                    Id = path,
                    Name = Path.GetFileNameWithoutExtension(path),
                    Items = ParseTracks(parsedContent).ToList()
                }
            };
        }

        private IEnumerable<Track> ParseTracks(List<XElement> audioItems)
        {
            foreach (var audioItem in audioItems)
            {
                // The duration comes from the duration attribute of the first res descendant. If
                // either is missing, PlayingTime stays null.
                var durationString = GetFirstDescendantWithName(audioItem, TrackDurationName)?.Attribute(DurationAttribute)?.Value;
                var locationString = audioItem?.Attribute(IdNameAttribute)?.Value;

                if (!string.IsNullOrEmpty(locationString))
                {
                    locationString = WebUtility.UrlDecode(locationString);
                    locationString = OperatingSystem.IsMacOS() ? locationString.Replace("S://", "/Volumes/") : locationString.Replace("S://", "S:\\").Replace("/", "\\");
                }

                yield return new Track
                {
                    Name = GetFirstDescendantWithName(audioItem, TrackTitleNode)?.Value,
                    Artist = GetFirstDescendantWithName(audioItem, TrackArtistNode)?.Value,
                    Album = GetFirstDescendantWithName(audioItem, TrackAlbumName)?.Value,
                    PlayingTime = string.IsNullOrEmpty(durationString) ? null : TimeConverter.GetMsFromDuration(durationString).ToString(),
                    Location = (!string.IsNullOrEmpty(locationString) && locationString.Contains("http")) ? string.Empty : locationString
                };
            }
        }

        private XElement GetFirstDescendantWithName(XElement node, string name)
        {
            // Matches on local name at any depth, so a namespaced dc:title still matches. The
            // first match in document order wins.
            return node.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
        }

        private string EscapeSonosFormat(string content)
        {
            // Removes every occurrence of the marker anywhere in the text, including inside
            // element values, before XML parsing.
            return content.Replace(XmlEscapeText, string.Empty);
        }
    }
}
