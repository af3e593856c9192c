/*
 * One release's fields as a flat property bag; SearchResult reuses this class for release hits.
 */
namespace Zvooq
{
    public class ReleaseResponse : ZvooqResponse
    {
        public int[] ArtistID { get; set; }
        public string ArtistTitle { get; set; }
        public Image Image { get; set; }
        public string SearchTitle { get; set; }
        public int Availability { get; set; }
        public string SearchCredits { get; set; }
        /// <summary>
        /// Tracks are listed only as integer ids, and no track data is nested here.
        /// </summary>
        public int[] TrackId { get; set; }
        public string[] ArtistNames { get; set; }
        public string Credits { get; set; }
        public int LabelId { get; set; }
        public string Template { get; set; }
        /// <summary>
        /// This flag stands beside Image, and nothing in this class ties the two together or checks
        /// Image for null.
        /// </summary>
        public bool HasImage { get; set; }
        public int Date { get; set; }
        public int Price { get; set; }
        public string Type { get; set; }
        public int Id { get; set; }
        public int[] GenreId { get; set; }
    }
}
