/*
 * CSS selector strings that MusicBrainzClient passes to AngleSharp queries to find track rows and
 * their cells, plus the release header, cover image and sidebar parts of a MusicBrainz release
 * page.
 */
namespace IxmeRen.Lib.MusicBrainz.Constants
{
    public class Selectors
    {
        public const string Track_All = "table[class='tbl medium'] > tbody > tr";

        public const string Track_Columns = "td";

        public const string Track_Id = "td[class = 'pos t'] > a";

        public const string Track_Title = "td[class = 'pos t'] + td > a";

        public const string Track_TitleV2 = "td[class = 'pos t'] + td > a > bdi";

        public const string Track_TitleV3 = "td[class = 'pos t'] + td  > span > a > bdi";

        public const string Track_Duration = "td.treleases";


        public const string Playlist_Title = "div.releaseheader a > bdi";

        public const string Playlist_Artist = "p.subheader > a > bdi";

        public const string Playlist_AvatarLink = "div.cover-art img";

        /// <summary>
        /// The selectors are separated by commas, so one query returns every matching sidebar block
        /// in document order, and the client joins their text into the description.
        /// </summary>
        public const string Playlist_Description = "#sidebar > .release-information, #sidebar >  .release-information + .properties, #sidebar > .additional-details, #sidebar > .additional-details + .properties, #sidebar > .labels, #sidebar > .labels  + .links, #sidebar > .release-events, #sidebar > .release-events-container, #sidebar-tags";
    }
}
