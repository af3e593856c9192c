/*
 * Object-id prefixes and composed ids for ContentDirectory Browse requests. For example,
 * AttributeAlbum is "A:ALBUM", CurrentQueue is "Q:0" and FavouriteItems is "FV:2". The composed
 * ids are static readonly rather than const because they concatenate other fields. Changing a
 * prefix therefore changes every id built from it.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Const
{
    public static class ObjectIds
    {
        public const string Attribute = "A:";
        public const string MusicShare = "S:";
        public const string Queue = "Q:";
        public const string SavedQueue = "SQ:";
        public const string InternetRadio = "R:";
        public const string EntireNetwork = "EN:";
        public const string Favourite = "FV:";
        public static readonly string CurrentQueue = Queue + "0";
        public static readonly string AttributeGenres = Attribute + "GENRE";
        public static readonly string AttributeAlbum = Attribute + "ALBUM";
        public static readonly string AttributeAlbumArtist = Attribute + "ALBUMARTIST";
        public static readonly string AttributeTracks = Attribute + "TRACKS";
        public static readonly string AttributeArtist = Attribute + "ARTIST";
        public static readonly string AttributeComposers = Attribute + "COMPOSER";
        public static readonly string AttributePlaylists = Attribute + "PLAYLISTS";
        public static readonly string FavouriteItems = Favourite + "2";
    }
}
