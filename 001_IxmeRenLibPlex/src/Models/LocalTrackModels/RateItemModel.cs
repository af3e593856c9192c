using IxmeRen.Lib.Plex.Models.PlaylistModels;

namespace IxmeRen.Lib.Plex.Models.LocalTrackModels
{
    /// <summary>
    /// A rating to set on a server's item, on the service's scale of 0 to 10.
    /// </summary>
    public sealed class RateItemModel
    {
        public RateItemModel(LocalItemIdentifier identifier, int rating)
        {
            Identifier = identifier;
            Rating = rating;
        }

        public LocalItemIdentifier Identifier { get; }

        public int Rating { get; }
    }
}
