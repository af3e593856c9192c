/*
 * Artist model used as a standalone lookup result and nested in albums and tracks. It does not
 * derive from ItemWithTracks, so FloMusicApi.GetPlaylistByUrl cannot return it.
 */
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Models
{
    public class Artist
    {
        /// <summary>
        /// Id, e.g. 1220455
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name, e.g. Adele
        /// </summary>
        public string? Name { get; set; }
        public int Listorder { get; set; }
        public string? Type { get; set; }
        public string? RoleName { get; set; }
        public string? RoleCd { get; set; }
        public string? SexCd { get; set; }
        public string? SexCdStr { get; set; }
        public string? ArtistGroupTypeStr { get; set; }
        public string? ActStartYmd { get; set; }
        /// <summary>
        /// Fields ending in Yn are kept as raw strings rather than bool; Track documents "Y" as the
        /// value meaning yes.
        /// </summary>
        public string? DimYn { get; set; }
        /// <summary>
        /// Images
        /// </summary>
        [JsonProperty("imgList")]
        public List<Image>? ImageList { get; set; }
        public string? GenderCd { get; set; }
        public string? GenderCdStr { get; set; }
        public string? ArtistStyle { get; set; }
        public string? LikeYn { get; set; }
        public string? DislikeArtistYn { get; set; }
        public string? HasVideoYn { get; set; }
        /// <summary>
        /// Null after plain deserialisation; ArtistEndpoint.GetArtistById fills it with the paged
        /// track list.
        /// </summary>
        public List<Track>? TrackList { get; set; }
    }
}
