/*
 * Comma-separated relation lists for the "include" query parameter, which WithIncludes attaches to
 * a request. Collection lists prefix relations with "items." because the related objects hang off
 * each collection item. Search lists prefix them with the result type, such as "albums.".
 * Single-item lists name the relations directly.
 */
namespace IxmeRen.Lib.Tidl.Const;

internal static class Includes
{
    #region Playlists

    public const string PlaylistCollectionIncludes = "items,items.coverArt";
    public const string PlaylistIncludes = "coverArt";

    #endregion

    #region Albums

    public const string AlbumCollectionIncludes = "items,items.artists,items.coverArt";
    public const string AlbumIncludes = "coverArt,genres,artists";
    /// <summary>
    /// Two compile-time constants are joined here, so the value is still a constant.
    /// </summary>
    public const string SearchAlbumIncludes = "albums,albums.coverArt,albums.genres,albums.artists,albums.items," +
                                              "albums.items.artists,albums.items.albums";

    #endregion

    #region Track

    public const string TrackCollectionIncludes = "items,items.artists,items.genres,items.albums,items.albums.coverArt";
    /// <summary>
    /// Gives the track list followed by ",items.thumbnailArt".
    /// </summary>
    public const string MediaItemsCollectionIncludes = TrackCollectionIncludes + ",items.thumbnailArt";
    public const string TrackIncludes = "artists,genres,albums,albums.coverArt";
    public const string SearchTrackIncludes = "tracks,tracks.artists,tracks.genres,tracks.albums,tracks.albums.coverArt";

    #endregion
    
    #region Artist

    public const string ArtistCollectionIncludes = "items,items.profileArt";
    public const string ArtistIncludes = "profileArt";
    public const string SearchArtistIncludes = "artists,artists.profileArt";

    #endregion
}
