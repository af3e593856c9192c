using IxmeRen.Lib.Plex.Models.Base;

namespace IxmeRen.Lib.Plex.Models.PlaylistModels
{
    /// <summary>
    /// An item on a server, with the rating key that the server's metadata paths use.
    /// </summary>
    public record LocalItemIdentifier(string? Key, string? RatingKey, string? ClientIdentifier)
        : MediaItemIdentifier(Key, ClientIdentifier)
    {
        /// <summary>
        /// The item's id within the metadata paths: the last segment of its key, without a
        /// trailing "/items" ("/playlists/12/items" and "/library/metadata/12" both give "12");
        /// the rating key when there is no key.
        /// </summary>
        public string? GetCleanMetadataKey()
        {
            if (string.IsNullOrEmpty(Key))
                return RatingKey;

            var segments = Key.Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (segments.Count > 1 && segments[^1] == "items")
                segments.RemoveAt(segments.Count - 1);

            return segments.Count == 0 ? RatingKey : segments[^1];
        }
    }
}
