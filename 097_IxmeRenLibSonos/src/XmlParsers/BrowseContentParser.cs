/*
 * Turns SOAP replies from the ContentDirectory Browse action into media models. Each public method
 * first pulls NumberReturned and the Result text out of the BrowseResponse element. It then parses
 * Result as a second XML document and maps each child of its root through a type-specific mapper
 * built on the shared id, title and album-art reading. Collection methods return an empty list
 * when nothing came back, while the single-item method throws. SpeakerUrl is never set here.
 */
using IxmeRen.Lib.Sonos.Exceptions;
using IxmeRen.Lib.Sonos.Extensions;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.Media.Base;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Xml.Extensions;
using System.Xml.Linq;

namespace IxmeRen.Lib.Sonos.XmlParsers
{
    public static class BrowseContentParser
    {
        public static List<SonosTrack> ParseTracks(string response)
        {
            return ParseCollection(response, ParseTrack);
        }

        public static List<SonosAlbum> ParseAlbums(string response)
        {
            return ParseCollection(response, ParseAlbum);
        }

        public static List<SonosPlaylist> ParsePlaylists(string response)
        {
            return ParseCollection(response, ParsePlaylist);
        }

        public static List<SonosArtist> ParseArtists(string response)
        {
            return ParseCollection(response, ParseArtist);
        }
        
        /// <summary>
        /// Returns only the first child of Result, which is the entry that ParseArtistAlbums leaves
        /// out.
        /// </summary>
        public static SonosAlbum ParseArtistGeneralAlbum(string response)
        {
            return ParseSingle(response, ParseAlbum);
        }
        
        /// <summary>
        /// Drops the first child before mapping, so a Result with three children gives two albums,
        /// and one with a single child gives an empty list.
        /// </summary>
        public static List<SonosAlbum> ParseArtistAlbums(string response)
        {
            return ParseCollection(response, ParseAlbum, x => x.Skip(1));
        }

        private static T ParseSingle<T>(string response, Func<XElement, T> parsingMethod) where T : SonosMediaItemBase
        {
            var body = ParseBrowseResponse(response);

            // Throws when the count is 0 or Result is empty. If the count is positive but Result
            // has no child elements, First throws InvalidOperationException instead.
            if (body.NumbersReturned == 0 || string.IsNullOrEmpty(body.RawData))
            {
                throw new BrowseResponseContainsNoElementsException(response);
            }
            var element = XElement.Parse(body.RawData).Elements().First();
            return parsingMethod.Invoke(element);
        }

        private static List<T> ParseCollection<T>(string response, Func<XElement, T> parsingMethod, Func<IEnumerable<XElement>, IEnumerable<XElement>> elementsSelector)
        {
            var items = new List<T>();
            var body = ParseBrowseResponse(response);

            // A count of zero wins even when Result holds entries.
            if (body.NumbersReturned == 0 || string.IsNullOrEmpty(body.RawData))
            {
                return items;
            }
            // Result is XML carried as text inside the SOAP body, so it needs its own parse after
            // the envelope.
            var element = XElement.Parse(body.RawData).Elements();
            var selected = elementsSelector.Invoke(element);
            
            // Select is lazy, but AddRange runs it immediately, so any mapper exception surfaces
            // here.
            items.AddRange(selected.Select(parsingMethod));
            return items;
        }
        private static List<T> ParseCollection<T>(string response, Func<XElement, T> parsingMethod) where T : SonosMediaItemBase
        {
            // The pass-through selector keeps every child, and this overload also limits T to
            // media items.
            return ParseCollection(response, parsingMethod, x => x);
        }

        private static BrowseResponse ParseBrowseResponse(string response)
        {
            // Finds the BrowseResponse element in the ContentDirectory namespace anywhere in the
            // reply. First throws InvalidOperationException when it is absent, as in a SOAP fault.
            var body = XDocument.Parse(response).Descendants(XName.Get("BrowseResponse", "urn:schemas-upnp-org:service:ContentDirectory:1")).First();
            

            // Both children are looked up without a namespace. A missing or non-numeric count
            // leaves 0, because TryParse sets its out value to 0 on failure.
            int.TryParse(body.Element("NumberReturned")?.Value, out var numberOfElements);
            var rawResult = body.Element("Result")?.Value;

            return new BrowseResponse
            {
                NumbersReturned = numberOfElements,
                RawData = rawResult
            };
        }
        
        private static SonosArtist ParseArtist(XElement element)
        {
            return ParseBasicMetadata<SonosArtist>(element);
        }
        
        private static SonosAlbum ParseAlbum(XElement element)
        {
            var album = ParseBasicMetadata<SonosAlbum>(element);
            album.Creator = element.GetCreator();

            return album;
        }

        private static SonosPlaylist ParsePlaylist(XElement element)
        {
            return ParseBasicMetadata<SonosPlaylist>(element);
        }

        private static SonosTrack ParseTrack(XElement element)
        {
            var track = ParseBasicMetadata<SonosTrack>(element);
            // Album is read with the UPnP metadata namespace given explicitly, while creator and
            // title go through the extension helpers.
            track.Album = element.GetValueOrDefault(XName.Get("album", "urn:schemas-upnp-org:metadata-1-0/upnp/"));
            track.Creator = element.GetCreator();
            track.Title = element.GetTitle();
            
            return track;
        }

        private static T ParseBasicMetadata<T>(XElement element) where T : SonosMediaItemBase, new()
        {
            var artist = new T
            {
                Id = element.GetId(),
                Title = element.GetTitle(),
                CoverUri = element.GetAlbumArt()
            };

            return artist;
        }
    }
}
