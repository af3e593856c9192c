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

    // An .als project is gzip-compressed XML; Latin-1 reads every byte back as it is.
    private string WriteProject(string name, string tracksXml)
    {
        var path = Path.Combine(_dir, name + ".als");
        using (var gzip = new GZipStream(File.Create(path), CompressionMode.Compress))
            gzip.Write(Encoding.UTF8.GetBytes($"<Ableton><LiveSet><Tracks>{tracksXml}</Tracks></LiveSet></Ableton>"));
        return path;
    }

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
        Assert.Equal(["Intro", "Outro"], playlist.Tracks!.Select(x => x.Title));
        Assert.Equal(["/none/intro.wav", "/none/outro.wav"], playlist.Tracks.Select(x => x.FilePath));
        var marker = Assert.Single(playlist.Tracks[0].WarpMarkers);
        Assert.Equal(("0.5", "1"), (marker.SecTime, marker.BeatTime));
    }

    [Fact]
    public void ParsePlaylist_ArrangementClips_ReadLoopTimesWhenClipsAreAsked()
    {
        var loop = """<Loop><LoopStart Value="2.5"/><LoopEnd Value="10"/></Loop>""";
        var path = WriteProject("Arrangement",
            "<AudioTrack><Name><EffectiveName Value=\"Drums\"/></Name><DeviceChain><MainSequencer><Sample><ArrangerAutomation><Events>" +
            Clip("Beat", "/none/beat.wav", loop) +
            "</Events></ArrangerAutomation></Sample></MainSequencer></DeviceChain></AudioTrack>");

        var clips = AbletonParser.ParsePlaylist(path, Encoding.Latin1, new AbletonSettings { IsReadAbletonClips = true }).Tracks!;
        var named = AbletonParser.ParsePlaylist(path, Encoding.Latin1, new AbletonSettings()).Tracks!;

        var clip = Assert.Single(clips);
        Assert.Equal(("Beat", 2.5, 10d, "/none/beat.wav"), (clip.Title, clip.StartTime, clip.EndTime, clip.FilePath));
        Assert.Equal("Drums", Assert.Single(named).Title);
    }
}
