/*
 * Holds one search hit. SearchTrack fills it from snake_case keys, taking AlbumId from release_id
 * and Album from release_title.
 */
namespace IxmeRen.Lib.Zvooq;

public class Track
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string[] ArtistsName { get; set; }
    public int AlbumId { get; set; }
    public string Album { get; set; }
    public int Duration { get; set; }
    public int Position { get; set; }
    public int Price { get; set; }
    public int Availability { get; set; }
}
