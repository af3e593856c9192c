using Xunit;
using System.Text;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models.UPnP;
using IxmeRen.Lib.Sonos.Parsers;

namespace IxmeRen.Tests.Clients;

public class SonosTests
{
    [Fact]
    public async Task Parse_ReadsTheExportedPlaylistsItems()
    {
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
        Assert.Equal(("Song", "Artist", "Album", "205000"), (song.Name, song.Artist, song.Album, song.PlayingTime));
        Assert.Equal(OperatingSystem.IsMacOS() ? "/Volumes/nas/music/a b.mp3" : @"S:\nas\music\a b.mp3", song.Location);
        Assert.Equal(("Stream", "", null), (playlist.Items[1].Name, playlist.Items[1].Location, playlist.Items[1].PlayingTime));
    }

    [Fact]
    public void RequestFactory_BuildsTheSoapActionRequest()
    {
        var action = new SoapAction("CreateSavedQueue", "urn:schemas-upnp-org:service:AVTransport:1");

        var request = RequestFactory.CreateFor("http://127.0.0.1:1400/MediaRenderer/AVTransport/Control", action,
            [new UPnPArgument("InstanceID", 0), new UPnPArgument("Title", "A & B"), new UPnPArgument("EnqueuedURI", null)]);

        Assert.Equal(RestSharp.Method.Post, request.Method);
        Assert.Equal("\"urn:schemas-upnp-org:service:AVTransport:1#CreateSavedQueue\"",
            request.Parameters.Single(x => x.Name == "SOAPAction").Value);
        var body = (string)request.Parameters.Single(x => x.Type == RestSharp.ParameterType.RequestBody).Value!;
        var call = System.Xml.Linq.XDocument.Parse(body).Descendants().Single(x => x.Name.LocalName == "CreateSavedQueue");
        Assert.Equal("urn:schemas-upnp-org:service:AVTransport:1", call.Name.NamespaceName);
        Assert.Equal([("InstanceID", "0"), ("Title", "A & B"), ("EnqueuedURI", "")],
            call.Elements().Select(x => (x.Name.LocalName, x.Value)));
    }
}
