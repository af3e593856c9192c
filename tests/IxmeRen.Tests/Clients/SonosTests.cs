/*
 * Tests the IxmeRen.Lib.Sonos code two ways. SonosParser reads an exported DIDL-Lite playlist file
 * from a temp folder, and SonosClient talks to a LocalPages speaker that answers one SOAP action.
 * The second test checks both the playlist built from the reply and the request the client sent.
 */
using Xunit;
using System.Text;
using System.Xml.Linq;
using IxmeRen.Lib.Sonos.Api;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Lib.Sonos.Parsers;

namespace IxmeRen.Tests.Clients;

public class SonosTests
{
    [Fact]
    public async Task Parse_ReadsTheExportedPlaylistsItems()
    {
        // The file name without its extension, Evening, is expected as the playlist name, and the
        // full path as its Id.
        var path = Path.Combine(Directory.CreateTempSubdirectory("sonos").FullName, "Evening.xml");
        await File.WriteAllTextAsync(path, """
            o;?<DIDL-Lite xmlns:dc="http://purl.org/dc/elements/1.1/" xmlns:upnp="urn:schemas-upnp-org:metadata-1-0/upnp/" xmlns="urn:schemas-upnp-org:metadata-1-0/DIDL-Lite/">
              <item id="S://nas/music/a%20b.mp3"><dc:title>Song</dc:title><dc:creator>Artist</dc:creator><upnp:album>Album</upnp:album><res duration="0:03:25">x</res></item>
              <item id="x-sonos-http:track%3a1.mp4"><dc:title>Stream</dc:title></item>
            </DIDL-Lite>
            """);

        var playlist = Assert.Single(await SonosParser.GetInstance().Parse(path, Encoding.UTF8));

        Assert.Equal(("Evening", path), (playlist.Name, playlist.Id));
        Assert.Equal(2, playlist.Items.Count);
        var song = playlist.Items[0];
        // The res duration of 0:03:25 is expected as 205000, the milliseconds in 3 minutes and 25
        // seconds.
        Assert.Equal(("Song", "Artist", "Album", "205000"), (song.Name, song.Artist, song.Album, song.PlayingTime));
        Assert.Equal(OperatingSystem.IsMacOS() ? "/Volumes/nas/music/a b.mp3" : @"S:\nas\music\a b.mp3", song.Location);
        // The stream item has no res element, so its PlayingTime stays null, and its non-file id
        // gives an empty Location.
        Assert.Equal(("Stream", "", null), (playlist.Items[1].Name, playlist.Items[1].Location, playlist.Items[1].PlayingTime));
    }

    [Fact]
    public async Task CreateEmptyPlaylist_SendsTheSoapActionToTheSpeakerAndReadsItsAnswer()
    {
        using var speaker = new LocalPages(new()
        {
            ["/MediaRenderer/AVTransport/Control"] = """
                <s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>
                <u:CreateSavedQueueResponse xmlns:u="urn:schemas-upnp-org:service:AVTransport:1">
                <NumTracksAdded>0</NumTracksAdded><NewQueueLength>0</NewQueueLength><AssignedObjectID>SQ:12</AssignedObjectID><NewUpdateID>3</NewUpdateID>
                </u:CreateSavedQueueResponse></s:Body></s:Envelope>
                """
        });
        // LocalPages answers only the AVTransport control path, so the client has to post to
        // exactly that path under the speaker's Url; any other path gets a 404.
        var network = new SonosNetwork { SelectedSpeaker = new SonosSpeaker { Url = speaker.BaseUrl } };

        var playlist = await new SonosClient(network).Playlists.CreateEmptyPlaylist("A & B");

        // The Id is expected from AssignedObjectID in the reply, and SpeakerUrl is the speaker's
        // base URL.
        Assert.Equal(("SQ:12", "A & B", speaker.BaseUrl), (playlist.Id, playlist.Title, playlist.SpeakerUrl));
        var request = Assert.Single(speaker.Requests);
        Assert.Equal("POST", request.Method);
        // The SOAPAction header holds the service type and the action joined by #, inside double
        // quotes.
        Assert.Equal("\"urn:schemas-upnp-org:service:AVTransport:1#CreateSavedQueue\"", request.Headers["SOAPAction"]);
        var call = XDocument.Parse(request.Body).Descendants(XName.Get("CreateSavedQueue", "urn:schemas-upnp-org:service:AVTransport:1")).Single();
        // XDocument.Parse reads the body, and the title comes back as 'A & B', so the ampersand
        // must have been escaped in the sent XML. The four arguments are expected in this order.
        Assert.Equal([("InstanceID", "0"), ("Title", "A & B"), ("EnqueuedURI", ""), ("EnqueuedURIMetaData", "")],
            call.Elements().Select(x => (x.Name.LocalName, x.Value)));
    }
}
