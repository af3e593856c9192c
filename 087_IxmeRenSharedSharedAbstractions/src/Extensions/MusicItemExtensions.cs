/*
 * Comparison and lookup helpers for music items: ISRC equality for tracks, a match on runtime
 * type, title and id for any item, and additional-property lookup by PropertyType.
 */
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class MusicItemExtensions
    {
        public static bool IsrcEquals(this ITrack track, ITrack other)
        {
            // Both codes must be non-empty, so two tracks without an ISRC never match; the
            // comparison is ordinal and case-sensitive.
            return !string.IsNullOrEmpty(track.ISRC) && !string.IsNullOrEmpty(other.ISRC) && track.ISRC == other.ISRC;
        }

        public static bool SignatureEquals(this IMusicItem item, IMusicItem other)
        {
            if(item == null || other == null)
            {
                return false;
            }

            if(ReferenceEquals(item, other))
            {
                return true;
            }

            // Runtime types must match exactly, so an item and a subclass instance with the same
            // title and id still compare false.
            if(item.GetType()!=other.GetType())
            {
                return false;
            }

            return item.Title == other.Title && item.Id == other.Id;
        }

        public static string GetAdditionalProperty(this IMusicItem item, PropertyType property)
        {
            // Returns null when the key is absent instead of throwing as the indexer would.
            return item.AdditionalProperties.TryGetValue(property, out var result) ? result : null;
        }


    }
}
