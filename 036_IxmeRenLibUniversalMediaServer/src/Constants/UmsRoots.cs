/*
 * Named string identifiers for the Tracks, Playlists, Artists and Albums roots.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Constants;

public static class UmsRoots
{
    public const string Tracks = "15";
    public const string Playlists = "16";
    public const string Artists = "17";
    public const string Albums = "18";
}
