/*
 * Holds shared numeric limits and the hub type strings passed to music provider searches.
 */
namespace IxmeRen.Lib.Plex.Data;

public static class Constants
{
    public const int DefaultTimeout = 5000;
    public const int MaxTracksPerRequest = 8000;
}

public static class HubTypes
{
    public const string Tracks = "track";
    public const string Albums = "album";
    public const string Artists = "artist";
}
