using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Models
{
    /// <summary>
    /// One song. Album and RepresentationArtist are partial objects embedded in the track payload.
    /// </summary>
    public class Track
    {
        /// <summary>
        /// ID of song in platform
        /// </summary>
        public int Id { get; set; }
        public int AgencyId { get; set; }
        /// <summary>
        /// Name of the song
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// Text of lyrics
        /// </summary>
        public string? Lyrics { get; set; }
        /// <summary>
        /// Duration in format mm:ss
        /// </summary>
        public string? PlayTime { get; set; }
        /// <summary>
        /// Flag strings below are passed through unparsed; expect "Y" or "N" but nothing enforces
        /// it.
        /// </summary>
        public string? SubtractQty { get; set; }
        public string? HoldbackYn { get; set; }
        public string? OriginTrackYn { get; set; }
        public string? AdultAuthYn { get; set; }
        public string? DisplayYn { get; set; }
        public string? DownloadYn { get; set; }
        public string? LikeYn { get; set; }
        public string? DislikeYn { get; set; }
        public string? SvcStreamingYn { get; set; }
        public string? SvcDrmYn { get; set; }
        public string? FreeYn { get; set; }
        /// <summary>
        /// "Y" if the song is available in the lossless format
        /// </summary>
        public string? SvcFlacYn { get; set; }
        public string? TitleYn { get; set; }
        public string? UnReleasedYn { get; set; }
        public string? HasVideoYn { get; set; }
        /// <summary>
        /// Album containing this song
        /// </summary>
        public Album? Album { get; set; }
        /// <summary>
        /// The main artist
        /// </summary>
        public Artist? RepresentationArtist { get; set; }
        public string? DispStartDtime { get; set; }
        /// <summary>
        /// Creation time. E.g. 2020-08-27 16:15:07
        /// </summary>
        public string? CreateDateTime { get; set; }
        /// <summary>
        /// Updation time. E.g. 2020-08-27 16:15:07
        /// </summary>
        public string? UpdateDateTime { get; set; }
        public string? FileUpdateDateTime { get; set; }
        /// <summary>
        /// The main artists of the song
        /// </summary>
        public List<Artist>? ArtistList { get; set; }
        /// <summary>
        /// Kept apart from ArtistList because the payload carries both lists.
        /// </summary>
        public List<Artist>? TrackArtistList { get; set; }
        public string? AudioContentYn { get; set; }
        /// <summary>
        /// Ranking badge field. E.g. {"newYn": "N", "rankBadge": 0}
        /// </summary>
        public Rank? Rank { get; set; }
        /// <summary>
        /// Text, not a number, so values with leading zeros keep their form.
        /// </summary>
        public string? DiskId { get; set; }
        /// <summary>
        /// Serial number of this track in the album
        /// </summary>
        public string? TrackNo { get; set; }
        /// <summary>
        /// Direct Flo Url
        /// </summary>
        public string Url => $"https://www.music-flo.com/detail/track/{Id}";
        /// <summary>
        /// Creation year. E.g. 2022
        /// </summary>
        public string? Year => System.DateTime.TryParse(CreateDateTime, out DateTime date) ? date.Year.ToString() : null;
    }
}
