/*
 * Maps rows of the Songs table, mostly column for column by property name. The filterer and sorter
 * read these properties by reflection, so the field names in query JSON must match them: exactly
 * for sorting, ignoring case for filtering. GetAllTracks and GetPlaylistTracks fill whole
 * instances with SELECT *, and PrepareSongsTable writes the same instances back into the rebuilt
 * table. The inherited Id is ignored by the mapping, so the row key lives in ID.
 */
using IxmeRen.Lib.MediaMonkey.Entities.Base;
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities;

[Table("Songs")]
public class MediaMonkeySong : Identity
{
    /// <summary>
    /// The row key that GetPlaylistTracks joins on. PrepareSongsTable sets the Songs sequence from
    /// the last row's value.
    /// </summary>
    public int ID { get; set; }
    public string Artist { get; set; }
    public int IDAlbum { get; set; }
    public string Album { get; set; }
    public string AlbumArtist { get; set; }
    public string DiscNumber { get; set; }
    public string TrackNumber { get; set; }
    public string EpisodeNumber { get; set; }
    public string SeasonNumber { get; set; }
    public string Actors { get; set; }
    public string Producer { get; set; }
    public string SongTitle { get; set; }
    public string SongPath { get; set; }
    public string Extension { get; set; }
    /// <summary>
    /// Condition values compare against the decimal text, so 1999 matches "1999" and nothing else.
    /// </summary>
    public int Year { get; set; }
    /// <summary>
    /// The filterer splits this on '-', so "Rock - Pop" counts as the two genres Rock and Pop.
    /// </summary>
    public string Genre { get; set; }
    public int FileLength { get; set; }
    public int SongLength { get; set; }
    public int IDMedia { get; set; }
    public int CacheStatus { get; set; }
    public string CacheName { get; set; }
    /// <summary>
    /// Compared as text by "=", "!=" and "contains" like every non-genre field.
    /// </summary>
    public int Rating { get; set; }
    public int Bitrate { get; set; }
    public int Seekable { get; set; }
    public int Broadcast { get; set; }
    public int PreviewState { get; set; }
    public string PreviewName { get; set; }
    public int PreviewStartTime { get; set; }
    public int PreviewLength { get; set; }
    public string Author { get; set; }
    public int SamplingFrequency { get; set; }
    public int Stereo { get; set; }
    public int BPS { get; set; }
    public int VBR { get; set; }
    public int BPM { get; set; }
    public int SignType { get; set; }
    public int SignPart1 { get; set; }
    public int SignPart2 { get; set; }
    public int SignPart3 { get; set; }
    public int SignPart4 { get; set; }
    public int PlayCounter { get; set; }
    public double LastTimePlayed { get; set; }
    public int AudioCDTrack { get; set; }
    public double FileModified { get; set; }
    public double TrackModified { get; set; }
    public double ArtworkModified { get; set; }
    public double MaxSample { get; set; }
    public double NormalizeTrack { get; set; }
    public double NormalizeAlbum { get; set; }
    public string Custom1 { get; set; }
    public string Custom2 { get; set; }
    public string Custom3 { get; set; }
    public string Custom4 { get; set; }
    public string Custom5 { get; set; }
    public string Custom6 { get; set; }
    public string Custom7 { get; set; }
    public string Custom8 { get; set; }
    public string Custom9 { get; set; }
    public string Custom10 { get; set; }
    /// <summary>
    /// Read by the "&lt; (days ago)" operator as a day count from 1900-01-01 less two days. Other
    /// operators see its culture-formatted text.
    /// </summary>
    public double DateAdded { get; set; }
    public int OrigFileLength { get; set; }
    public int PreGap { get; set; }
    public int PostGap { get; set; }
    public int TotalSamples { get; set; }
    public int PlaybackPos { get; set; }
    public int StartTime { get; set; }
    public int StopTime { get; set; }
    public int SkipCount { get; set; }
    public int GaplessBytes { get; set; }
    public int IDFolder { get; set; }
    public int IDEpisode { get; set; }
    public int TrackType { get; set; }
    public int VideoWidth { get; set; }
    public int VideoHeight { get; set; }
    public int FrameRate { get; set; }
    public string Copyright { get; set; }
    public string Publisher { get; set; }
    public string Encoder { get; set; }
    public string Lyricist { get; set; }
    public string Conductor { get; set; }
    public string Remixer { get; set; }
    public string InvolvedPeople { get; set; }
    public string OrigTitle { get; set; }
    public string OrigArtist { get; set; }
    public string OrigLyricist { get; set; }
    public string ParentalRating { get; set; }
    public string GroupDesc { get; set; }
    public string SubTitle { get; set; }
    public string ISRC { get; set; }
    public string InitialKey { get; set; }
    public string Language { get; set; }
    public string WebCommercial { get; set; }
    public string WebCopyright { get; set; }
    public string WebFilepage { get; set; }
    public string WebArtist { get; set; }
    public string WebSource { get; set; }
    public string WebRadio { get; set; }
    public string WebPayment { get; set; }
    public string WebPublisher { get; set; }
    public string WebUser { get; set; }
    public int ContainerType { get; set; }
    public int StreamCount { get; set; }
    public string StreamInfo { get; set; }
    public int OrigYear { get; set; }
    public string Tempo { get; set; }
    public string Mood { get; set; }
    public string Occasion { get; set; }
    public string Quality { get; set; }
    public string ExtendedTags { get; set; }
    public string Lyrics { get; set; }
    public string Comment { get; set; }
}
