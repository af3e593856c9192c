/*
 * Tab captions held as compile-time string constants, grouped loosely by item kind: albums,
 * artists, tracks, videos, playlists and shows, then a few single labels. C# copies each const
 * value into every referencing assembly at compile time, so changing a caption means rebuilding
 * those assemblies. The values can also serve as switch case labels and attribute arguments.
 */
namespace IxmeRen.ViewModels.Constants;

public static class AppTabs
{
    public const string Albums = "Albums";
    public const string NewAlbums = "New Albums";
    public const string NewArtists = "New Artists";
    public const string ReleasedAlbums = "Released Albums";
    public const string TopAlbums = "Top Albums";
    public const string LatestAlbums = "Latest Albums";
    public const string RecommendedAlbums = "Recommended Albums";
    public const string NewReleases = "New Releases";
    public const string BestSellers = "Best Sellers";
    public const string PreOrders = "Pre-Orders";
    public const string PurchasedAlbums = "Purchased Albums";
    public const string Artists = "Artists";
    public const string FollowedArtists = "Followed Artists";
    public const string Tracks = "Tracks";
    public const string LikedTracks = "Liked Tracks";
    /// <summary>
    /// The suffix keeps this text distinct from LikedTracks, which has no suffix. Two constants
    /// with equal text could not be told apart by value.
    /// </summary>
    public const string AmazonLikedTracks = "Liked Tracks (My Music)";
    public const string FavoriteTracks = "Favorite Tracks";
    public const string Favorites = "Favorites";
    public const string Songs = "Songs";
    public const string SongHistory = "Song History";
    public const string MyRecentPlays = "My Recent Plays";
    public const string MyDiscoveryMix = "My Discovery Mix";
    /// <summary>
    /// This text differs from Commands.ShowYouMightAlsoLike only in letter case, so an ordinal,
    /// case-sensitive comparison treats the two as different strings.
    /// </summary>
    public const string YouMightAlsoLike = "You Might Also Like";
    public const string MusicVideos = "Music Videos";
    public const string NewTracks = "New Tracks";
    public const string LatestSingles = "Latest Singles & EPS";
    public const string SavedVideos = "Saved Videos";
    public const string PurchasedSongs = "Purchased Songs";
    public const string Playlists = "Playlists";
    public const string AddedPlaylist = "Added Playlist";
    public const string FollowedPlaylists = "Followed Playlists";
    public const string SavedPlaylists = "Saved Playlists";
    public const string CreatedPlaylists = "Created Playlists";
    public const string LikedPlaylists = "Liked Playlists";
    public const string Recommendations = "Recommendations";
    public const string UserMonthSongs = "User Month Songs";
    /// <summary>
    /// Recommended is a prefix of both RecommendedAlbums and RecommendedRadios, so a StartsWith
    /// test on it would also match those two captions.
    /// </summary>
    public const string Recommended = "Recommended";
    public const string Uploads = "Uploads";
    public const string Subscriptions = "Subscriptions";
    public const string MixedForYou = "Mixed for You";
    public const string Stations = "Stations";
    public const string RecommendedRadios = "Recommended Radios";
    public const string RecentTransfers = "Recent Transfers";
    public const string NewPlaylists = "New Playlists";
    public const string Shows = "Shows";
    public const string NewShows = "New Shows";

    public const string FeaturedPlaylists = "Featured Playlists";
    public const string CommunityPlaylists = "Community Playlists";
    public const string CollectedPlaylists = "Collected Playlists";

    /// <summary>
    /// Plot, Stats and RecentlyAdded, like Genres below, are short captions that are not tied to
    /// one item kind.
    /// </summary>
    public const string Plot = "Plot";
    public const string Stats = "Stats";
    public const string RecentlyAdded = "Recently Added";
    
    public const string Genres = "Genres";
    
    public const string Spotify = "Spotify";
    public const string Billboard = "Billboard";
}
