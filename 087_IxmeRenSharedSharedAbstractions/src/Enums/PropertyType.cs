/*
 * Keys for the string-valued AdditionalProperties dictionary of IMusicItem, read through
 * GetAdditionalProperty. The members have no explicit numbers, so their values follow declaration
 * order, and inserting a member shifts every later value.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Enums
{
    public enum PropertyType
    {
        PlaylistItemId,
        ProfileId,
        BrowseId,
        EntryId,
        OwnerId,
        LocalColId,
        TId,
        RecordingId,
        ThirdPartyId,
        EntityKey,
        FeedbackToken,
        TrackCount,
        Version,
        UserName,
        Revision,
        Uri,
        ETag,
        Kind,
        Slug,
        ArtistSlug,
        Genre,
        /// <summary>
        /// Displayable marks this member and the timing and audio-format members after it; the
        /// identifier-like members above carry no attribute.
        /// </summary>
        [Displayable] HotCue,
        [Displayable] Bpm,
        [Displayable] WarpMarker,
        [Displayable] StartTime,
        [Displayable] EndTime,
        [Displayable] BitRate,
        [Displayable] SampleRate,
        RatingKey,
        ClientIdentifier,
        GlobalId,
        EncodingCodePage
    }
}
