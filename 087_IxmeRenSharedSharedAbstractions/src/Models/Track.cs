/*
 * Track model whose metadata is mostly strings that start empty, plus an explicit flag, version
 * keywords, a priority and a version value.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    /// <summary>
    /// Represents a track with its meta information
    /// </summary>
    public class Track : MusicItemBase, ITrack
    {
        [TransferHistoryItem] public string Duration { get; set; } = string.Empty;
        [TransferHistoryItem] public string Genre { get; set; } = string.Empty;
        [TransferHistoryItem] public string Year { get; set; } = string.Empty;
        [TransferHistoryItem] public string Composer { get; set; } = string.Empty;
        [TransferHistoryItem] public string ISRC { get; set; } = string.Empty;
        [TransferHistoryItem] public string Artist { get; set; } = string.Empty;
        /// <summary>
        /// Recomputed on every read by splitting Artist with JoinManager, so "A feat. B" gives [A,
        /// B].
        /// </summary>
        public string[] Artists => JoinManager.SplitArtists(Artist);
        public string ArtistId { get; set; } = string.Empty;

        [TransferHistoryItem] public string Album { get; set; } = string.Empty;
        public string AlbumId { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other strings, CleanAlbum has no initializer and starts as null.
        /// </summary>
        public string CleanAlbum { get; set; }
        public bool IsExplicit { get; set; }
        /// <summary>
        /// Title, Artist and Album joined by single spaces; an empty part still leaves its spaces.
        /// </summary>
        public string FullName => Title + " " + Artist + " " + Album;

        public HashSet<string> VersionKeywords { get; set; } = new();
        public int TrackPriority { get; set; }
        public TrackKeywords TrackVersion { get; set; }
    }
}
