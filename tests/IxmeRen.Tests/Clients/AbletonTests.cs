/*
 * Tests that AbletonParser turns an .als project into a playlist: session clip slots and
 * arrangement clips become tracks with their sample paths and warp markers, and tags read from
 * samples on disk replace clip names. Each test writes its project, and any sample, into a
 * temporary directory made for its own test instance, and Dispose removes that directory with its
 * contents.
 */
using Xunit;
using System.IO.Compression;
using System.Text;
using IxmeRen.Lib.Ableton;
using IxmeRen.Lib.Ableton.Models;

namespace IxmeRen.Tests.Clients;

public class AbletonTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("ableton").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    // An .als project is gzip-compressed XML.
    private string WriteProject(string name, string tracksXml)
    {
        var path = Path.Combine(_dir, name + ".als");
        // Closing the gzip stream, and the file with it, before returning means the parser reads a
        // complete gzip stream.
        using (var gzip = new GZipStream(File.Create(path), CompressionMode.Compress))
            gzip.Write(Encoding.UTF8.GetBytes($"<Ableton><LiveSet><Tracks>{tracksXml}</Tracks></LiveSet></Ableton>"));
        return path;
    }

    /// <summary>
    /// Name and path go into XML attributes unescaped, so test values must hold no quotes,
    /// ampersands or angle brackets; every clip gets one warp marker at 0.5 seconds and beat 1.
    /// </summary>
    private static string Clip(string name, string path, string extra = "") =>
        $"""<AudioClip><Name Value="{name}"/>{extra}<WarpMarkers><WarpMarker SecTime="0.5" BeatTime="1"/></WarpMarkers><SampleRef><FileRef><Path Value="{path}"/></FileRef></SampleRef></AudioClip>""";

    [Fact]
    public void ParsePlaylist_SessionClips_BecomeTracksWithMarkersAndPaths()
    {
        var slots = $"<ClipSlot><ClipSlot><Value>{Clip("01 - Intro", "/none/intro.wav")}</Value></ClipSlot></ClipSlot>" +
                    $"<ClipSlot><ClipSlot><Value>{Clip("Outro", "/none/outro.wav")}</Value></ClipSlot></ClipSlot>";
        var path = WriteProject("Session", $"<AudioTrack><DeviceChain><MainSequencer><ClipSlotList>{slots}</ClipSlotList></MainSequencer></DeviceChain></AudioTrack>");

        var playlist = AbletonParser.ParsePlaylist(path, Encoding.Latin1, null);

        Assert.Equal("Session", playlist.Title);
        // The test expects a leading "01 - " to be cut from a clip name, and the last assertion
        // checks that reading as UTF-8 gives the same titles as Latin-1.
        Assert.Equal(["Intro", "Outro"], playlist.Tracks!.Select(x => x.Title));
        Assert.Equal(["/none/intro.wav", "/none/outro.wav"], playlist.Tracks.Select(x => x.FilePath));
        var marker = Assert.Single(playlist.Tracks[0].WarpMarkers);
        Assert.Equal(("0.5", "1"), (marker.SecTime, marker.BeatTime));
        Assert.Equal(["Intro", "Outro"], AbletonParser.ParsePlaylist(path, Encoding.UTF8, null).Tracks!.Select(x => x.Title));
    }

    [Fact]
    public void ParsePlaylist_ArrangementClips_ReadLoopTimesWhenClipsAreAsked_PastAPlaceholderClip()
    {
        var loop = """<Loop><LoopStart Value="2.5"/><LoopEnd Value="10"/></Loop>""";
        var path = WriteProject("Arrangement",
            "<AudioTrack><Name><EffectiveName Value=\"Drums\"/></Name><DeviceChain><MainSequencer><Sample><ArrangerAutomation><Events>" +
            Clip("1-Audio", "/none/rec.wav", """<Loop><LoopStart Value="0"/><LoopEnd Value="1"/></Loop>""") +
            Clip("Beat", "/none/beat.wav", loop) +
            "</Events></ArrangerAutomation></Sample></MainSequencer></DeviceChain></AudioTrack>");

        // With IsReadAbletonClips set, each arrangement clip is a track timed by its loop; the
        // "1-Audio" clip, looping 0 to 1, is expected to be left out, leaving only "Beat" at 2.5
        // to 10. Without it, the track is one entry named by EffectiveName.
        var clips = AbletonParser.ParsePlaylist(path, Encoding.Latin1, new AbletonSettings { IsReadAbletonClips = true }).Tracks!;
        var named = AbletonParser.ParsePlaylist(path, Encoding.Latin1, new AbletonSettings()).Tracks!;

        var clip = Assert.Single(clips);
        Assert.Equal(("Beat", 2.5, 10d, "/none/beat.wav"), (clip.Title, clip.StartTime, clip.EndTime, clip.FilePath));
        Assert.Equal("Drums", Assert.Single(named).Title);
    }
    // A short WAV whose RIFF INFO chunk names its title and artist.
    private string WriteTaggedWav(string title, string artist)
    {
        // RIFF pads odd-sized chunk data with one byte; "Tagged" plus its closing zero is 7 bytes,
        // so its INAM chunk gets a pad byte.
        static byte[] Chunk(string id, byte[] data) =>
            [.. Encoding.ASCII.GetBytes(id), .. BitConverter.GetBytes(data.Length), .. data, .. (data.Length % 2 == 1 ? new byte[1] : [])];
        static byte[] Text(string text) => [.. Encoding.ASCII.GetBytes(text), 0];

        // PCM fmt body: 1 channel, 8000 samples a second, 16000 bytes a second, 2-byte blocks of
        // 16 bits; the 1600 data bytes are 800 samples, a tenth of a second.
        byte[] format = [1, 0, 1, 0, .. BitConverter.GetBytes(8000), .. BitConverter.GetBytes(16000), 2, 0, 16, 0];
        byte[] info = [.. Encoding.ASCII.GetBytes("INFO"), .. Chunk("INAM", Text(title)), .. Chunk("IART", Text(artist))];
        byte[] body = [.. Encoding.ASCII.GetBytes("WAVE"), .. Chunk("fmt ", format), .. Chunk("data", new byte[1600]), .. Chunk("LIST", info)];
        var path = Path.Combine(_dir, "sample.wav");
        File.WriteAllBytes(path, [.. Encoding.ASCII.GetBytes("RIFF"), .. BitConverter.GetBytes(body.Length), .. body]);
        return path;
    }

    [Fact]
    public void ParsePlaylist_SamplesOnDisk_TakeTitleAndArtistFromTheirTags()
    {
        var sample = WriteTaggedWav("Tagged", "Singer");
        var path = WriteProject("Files", "<AudioTrack><DeviceChain><MainSequencer><ClipSlotList>" +
            $"<ClipSlot><ClipSlot><Value>{Clip("Clip name", sample)}</Value></ClipSlot></ClipSlot>" +
            "</ClipSlotList></MainSequencer></DeviceChain></AudioTrack>");

        var track = Assert.Single(AbletonParser.ParsePlaylist(path, Encoding.Latin1, null).Tracks!);

        // The sample's tags replace the clip name "Clip name", while the path stays the one
        // written in the project.
        Assert.Equal(("Tagged", "Singer", sample), (track.Title, track.Artist, track.FilePath));
        Assert.Single(track.WarpMarkers);
    }
}
