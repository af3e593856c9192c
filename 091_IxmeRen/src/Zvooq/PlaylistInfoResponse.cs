/*
 * Plain data classes that describe one playlist together with the tracks, artists and releases it
 * refers to. PlaylistInfoResponse groups these as parallel arrays beside a single playlist record.
 * The playlist lists its tracks only as integer ids in TrackIds rather than holding the track
 * objects themselves.
 */
using IxmeRen.Lib.Zvooq;
using System;

namespace Zvooq
{
    public class PlaylistInfoResponse : ZvooqResponse
    {
        public TrackInfo[] TrackInfo { get; set; }
        public ArtistInfo[] ArtistInfo { get; set; }
        public ReleaseInfo[] ReleaseInfo { get; set; }
        /// <summary>
        /// A single playlist record, unlike the other three properties, which are arrays.
        /// </summary>
        public PlaylistInfo PlaylistInfo { get; set; }
    }

    public class ArtistInfo
    {
        public ImageInfo Image { get; set; }
        public int Id { get; set; }
        public bool HasPage { get; set; }
        public string Name { get; set; }
    }

    public class ReleaseInfo
    {
        public int[] GenreId { get; set; }
        public ImageInfo Image { get; set; }
        public int[] ArtistName { get; set; }
        public int Date { get; set; }
        public int Id { get; set; }
        public string AlbumName { get; set; }
        public string Artist { get; set; }
        public int Availability { get; set; }
        public int[] TrackIds { get; set; }
        public int[] LabelIds { get; set; }
        public string Type { get; set; }
        public int Price { get; set; }
    }

    public class PlaylistInfo
    {
        public string Description { get; set; }
        public string[] Contributors { get; set; }
        /// <summary>
        /// Uses the Image class with lowercase property names, not the ImageInfo type used by
        /// artists and releases.
        /// </summary>
        public Image Image { get; set; }
        public bool IsPublic { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Here the date is a DateTime, whereas ReleaseInfo.Date is a plain int.
        /// </summary>
        public DateTime Date { get; set; }
        public int Duration { get; set; }
        public bool IsDeleted { get; set; }
        public string Name { get; set; }
        public bool IsFavorite { get; set; }
        public string[] Invited { get; set; }
        /// <summary>
        /// The count is stored separately from TrackIds, so nothing here keeps the two in step.
        /// </summary>
        public int TrackCount { get; set; }
        public int[] TrackIds { get; set; }
        public int SubscribersCount { get; set; }
        public int PlaylistId { get; set; }
    }

    public class ImageInfo
    {
        public string Src { get; set; }
        public string Pallete { get; set; }
        public string PaletteBottom { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
