/*
 * A plain settings object of boolean switches for skipping unmatched albums, artists, tracks and
 * ISRC tracks, and for transfer filters. Every switch starts false.
 */
namespace IxmeRen.Shared.SearchEngine;

public class TrackDeleteOptions
{
    public bool SkipNotMatchedAlbums { get; set; } = false;
    public bool SkipNotMatchedArtists { get; set; } = false;
    public bool SkipNotMatchedTracks { get; set; } = false;
    public bool SkipNotMatchedIsrcTracks { get; set; } = false;
    
    public bool TransferIfArtistEmpty { get; set; } = false;
    
    public bool TransferOnlyExplicit { get; set; } = false;
    
    public bool TransferOnlyClean { get; set; } = false;
}
