/*
 * Album model returned by AlbumEndpoint; several properties alias base-class members so that
 * album-specific names fill the shared ItemWithTracks fields.
 */
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Models
{
    public class Album : ItemWithTracks
    {
        /// <summary>
        /// Writing Title writes the base Name, so a deserialised album title also fills Name.
        /// </summary>
        public string? Title { get => Name; set => Name = value; }
        public Artist? RepresentationArtist { get; set; }
        public List<Artist>? ArtistList { get; set; }
        public string? ReleaseYmd { get; set; }
        /// <summary>
        /// Flo categories, e.g. Pop
        /// </summary>
        public string? GenreStyle { get; set; }
        /// <summary>
        /// Album type to string
        /// </summary>
        public string? AlbumTypeStr { get; set; }
        public string? LikeYn { get; set; }
        /// <summary>
        /// Style
        /// </summary>
        public string? AlbumType { get; set; }
        /// <summary>
        /// The description is aliased the same way: AlbumDesc and Description share one backing
        /// value.
        /// </summary>
        public string? AlbumDesc { get => Description; set => Description = value; }
        /// <summary>
        /// Distributed by
        /// </summary>
        public string? AgencyNm { get; set; }
        public string? HasVideoYn { get; set; }
        public List<AlbumLabel>? AlbumLabelList { get; set; }

        /// <summary>
        /// Built from Id alone, with the same album page prefix that FloMusicApi strips.
        /// </summary>
        public override string Url => $"https://www.music-flo.com/detail/album/{Id}";
    }
}
