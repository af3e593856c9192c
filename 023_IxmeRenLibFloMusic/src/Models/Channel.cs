/*
 * Channel (playlist) model returned by ChannelEndpoint; it extends ItemWithTracks and adds counts,
 * flags and timestamps, all kept as strings or ints.
 */
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;

namespace IxmeRen.Lib.FloMusic.Models
{
    public class Channel : ItemWithTracks
    {
        public string? Type { get; set; }
        public int TotalCount { get; set; }
        public string? FlacYn { get; set; }
        public Creator? Creator { get; set; }
        public string? RenewYn { get; set; }
        public string? LikeCntFormat { get; set; }
        /// <summary>
        /// Description of playlist
        /// </summary>
        public string? ChnlDesc { get => Description; set => Description = value; }
        public string? CommentCntFormat { get; set; }
        public string? NewCommentYn { get; set; }
        public int TrackCount { get; set; }
        public int RenewTrackCount { get; set; }
        /// <summary>
        /// Timestamps stay as unparsed strings, so callers must parse them themselves.
        /// </summary>
        public string? CreateDateTime { get; set; }
        public string? UpdateDateTime { get; set; }
        public string? RenewDateTime { get; set; }
        /// <summary>
        /// Points at the channel page, using the same prefix FloMusicApi recognises for channels.
        /// </summary>
        public override string Url => $"https://www.music-flo.com/detail/channel/{Id}";
    }
}
