/*
 * Constant labels for the top albums, tracks and artists.
 */
namespace Tidl.Models;

public static class TopItems
{
    public const string Albums = "Top Albums";

    public const string Tracks = "Top Tracks";

    public const string Artists = "Top Artists";
}
