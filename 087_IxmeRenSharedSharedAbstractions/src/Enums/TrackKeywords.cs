/*
 * Bit flags for version markers on tracks, such as live or remix. Each member is a distinct power
 * of two, so several can combine in one value, and EnumMember gives the lowercase text a
 * data-contract serializer writes and reads for each.
 */
using System;
using System.Runtime.Serialization;

namespace IxmeRen.Shared.SharedAbstractions.Enums
{
    [Flags]
    public enum TrackKeywords
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value; test for it with equality
        /// instead.
        /// </summary>
        None=0,
        [EnumMember(Value = "explicit")]
        Explicit=1,
        [EnumMember(Value = "remastered")]
        Remastered=1 << 1,
        [EnumMember(Value = "remix")]
        Remix=1 << 2,
        [EnumMember(Value = "acoustic")]
        Acoustic=1 << 3,
        /// <summary>
        /// Example: Live | Remix is 16 | 4 = 20, and (20 &amp; Remix) != 0 detects the remix bit.
        /// </summary>
        [EnumMember(Value = "live")]
        Live=1 << 4,
        [EnumMember(Value = "radio")]
        Radio=1 << 5,
        [EnumMember(Value = "instrumental")]
        Instrumental=1 << 6,
        [EnumMember(Value = "cover")]
        Cover=1 << 7,
        [EnumMember(Value = "edit")]
        Edit=1 << 8,
        /// <summary>
        /// The serialized text of this member and some later ones contains a space.
        /// </summary>
        [EnumMember(Value = "extended play")]
        ExtendedPlay=1 << 9,
        [EnumMember(Value = "mixcut")]
        MixCut=1 << 10,
        [EnumMember(Value = "karaoke")]
        Karaoke=1 << 11,
        [EnumMember(Value = "12 inch")]
        TwelveInchVersions=1 << 12,
        [EnumMember(Value = "bonus track")]
        BonusTrackVersion=1 << 13,
        [EnumMember(Value = "alternate")]
        AlternateVersion=1 << 14,
        [EnumMember(Value = "freestyle")]
        FreeStyleVersion=1 << 15,
        [EnumMember(Value = "collection")]
        CollectionVersion=1 << 16
    }
}
