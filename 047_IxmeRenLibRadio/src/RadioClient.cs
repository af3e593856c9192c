using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Radio.Exceptions;
using IxmeRen.Lib.Radio.Models;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Tasks;
using System.Web;

namespace IxmeRen.Lib.Radio
{
    /// <summary>
    /// This class is used to scrap radio stations from onlineradiobox.com.
    /// It uses a HTML parser and HTTP requests to directly interact with regional subpages to fetch fresh data.
    /// </summary>
    public static class RadioClient
    {
        private static readonly HtmlWeb Web = new();
        private static readonly TasksHandler TasksHandler = new(err => IxmeRenLogger.Logger.LogException(err, ""));
        private static readonly Uri BaseUrl = new("https://onlineradiobox.com");

        private const string StationTitleClass = "station__title";
        private const string TrackInfoClass = "track_history_item";
        private const string PlayButtonClass = "b-play station_play";
        private const int TrackIdPosition = 2;

        #region Country codes

        private const string UsCode = "us";
        private const string UkCode = "uk";
        private const string GermanyCode = "de";
        private const string UkraineCode = "ua";
        private const string PolandCode = "pl";
        private const string NetherlandsCode = "nl";
        private const string AustraliaCode = "au";
        private const string BrazilCode = "br";
        private const string JapanCode = "jp";
        private const string ChinaCode = "cn";
        private const string IndiaCode = "in";

        #endregion Country codes

        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */

        #region Public methods

        /// <summary>
        /// Downloads radio stations from United States subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetUsStations()
        {
            return GetStations(BaseUrl.Append(UsCode));
        }

        /// <summary>
        /// Downloads radio stations from United Kingdom subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetUkStations()
        {
            return GetStations(BaseUrl.Append(UkCode));
        }

        /// <summary>
        /// Downloads radio stations from Germany subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetGermanStations()
        {
            return GetStations(BaseUrl.Append(GermanyCode));
        }

        /// <summary>
        /// Downloads radio stations from Ukraine subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetUkraineStations()
        {
            return GetStations(BaseUrl.Append(UkraineCode));
        }

        /// <summary>
        /// Downloads radio stations from Poland subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetPolandStations()
        {
            return GetStations(BaseUrl.Append(PolandCode));
        }

        /// <summary>
        /// Downloads radio stations from Netherlands subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetNetherlandsStations()
        {
            return GetStations(BaseUrl.Append(NetherlandsCode));
        }

        /// <summary>
        /// Downloads radio stations from Australia subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetAustraliaStations()
        {
            return GetStations(BaseUrl.Append(AustraliaCode));
        }

        /// <summary>
        /// Downloads radio stations from Brazil subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetBrazilStations()
        {
            return GetStations(BaseUrl.Append(BrazilCode));
        }

        /// <summary>
        /// Downloads radio stations from Japan subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetJapanStations()
        {
            return GetStations(BaseUrl.Append(JapanCode));
        }

        /// <summary>
        /// Downloads radio stations from China subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetChinaStations()
        {
            return GetStations(BaseUrl.Append(ChinaCode));
        }

        /// <summary>
        /// Downloads radio stations from India subpage of onlineradiobox.com
        /// </summary>
        /// <returns>Radio stations list</returns>
        public static Task<List<RadioStation>> GetIndiaStations()
        {
            return GetStations(BaseUrl.Append(IndiaCode));
        }

        #endregion Public methods

        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */

        #region Private methods

        private static async Task<List<RadioStation>> GetStations(Uri url)
        {
            // One request for the country page, then one task per play button found; each station
            // task makes two more requests (station page and playlist). If the page has no play
            // button, SelectNodes returns null and this throws.
            var tasks = (await Web.LoadFromWebAsync(url.ToString()))
                .DocumentNode.SelectNodes(PlayButtonClass.ByClassName())
                .Select(x => GetStationById(url, x.GetAttributeValue("radioid", "")))
                .ToList();

            // A station whose task throws is reported to the logger by the handler; the returned
            // list holds the stations that are passed back by it.
            return (await TasksHandler.HandleTasks(tasks)).ToList();
        }

        private static async Task<RadioStation> GetStationById(Uri countryUri, string id)
        {
            // The radioid attribute is split at the first dot only and the part after it is the
            // URL slug, so a slug that contains dots stays whole. An id with no dot (including the
            // empty default) throws IndexOutOfRangeException here.
            var urlSlug = id.Split(".", 2)[1];
            // The trailing slash is appended to the station page URL; the playlist URL below is
            // built without one.
            var stationUrl = countryUri.Append(urlSlug).ToString() + "/";
            var htmlDocument = await Web.LoadFromWebAsync(stationUrl);
            var stationHtmlNodes = htmlDocument.DocumentNode.SelectNodes(StationTitleClass.ByClassName());
            // The page can hold several title nodes and the last one is taken as the station name.
            // A null node set means the page has no title node at all.
            var stationTitle = stationHtmlNodes?.Last().InnerText;
            if (stationTitle is null)
            {
                throw new StationNotFoundException("Could not parse station", id);
            }
            // The logo is read from the play button on the station page, not from the country
            // page. If that page has no play button, this dereference throws.
            var stationImage = htmlDocument.DocumentNode.SelectSingleNode(PlayButtonClass.ByClassName())
                .GetAttributeValue("radioimg", "");
            var tracks = await GetStationTracks(countryUri, urlSlug);

            return new RadioStation
            {
                Id = urlSlug,
                Title = HttpUtility.HtmlDecode(stationTitle),
                ImageLink = "https:" + stationImage,
                Tracks = tracks
            };
        }

        private static async Task<List<RadioTrack>> GetStationTracks(Uri countryUri, string stationSlug)
        {
            var url = countryUri.Append(stationSlug).Append("playlist").ToString();
            var htmlDocument = await Web.LoadFromWebAsync(url);
            // SelectNodes returns null rather than an empty set when nothing matches, which is
            // what the null check below relies on.
            var trackInfoNodes = htmlDocument.DocumentNode.SelectNodes(TrackInfoClass.ByClassName());
            var trackInfoNodesList = trackInfoNodes?.ToList();
            // A playlist with no history items is treated as an error, so such a station is
            // dropped from the result instead of being returned with no tracks.
            if (trackInfoNodesList is null)
            {
                throw new StationHasNoTracksException("Given radio station contains no music", stationSlug);
            }

            return trackInfoNodesList.Select(x => new RadioTrack
            {
                Id = GetTrackId(x),
                Title = HttpUtility.HtmlDecode(SplitTrackText(x.InnerText.Trim()).Last()),
                Artist = HttpUtility.HtmlDecode(SplitTrackText(x.InnerText.Trim()).First()),
            }).ToList();
        }

        private static string[] SplitTrackText(string text)
        {
            var separator = text.Contains(" - ") ? " - " : "-";
            return text.Split(separator, 2, StringSplitOptions.TrimEntries);
        }

        private static string GetTrackId(HtmlNode node)
        {
            // The href of the item's first child is used as the track link. If that child has no
            // href, the item's full text serves as the id.
            var url = node.FirstChild.GetAttributeValue("href", "");
            // The href is resolved against the site root and the segment at index 2 is taken;
            // segment 0 is "/", so for "/track/123/" this returns "123/", including the trailing
            // slash.
            return string.IsNullOrEmpty(url) ? node.InnerText : BaseUrl.Append(url).Segments[TrackIdPosition];
        }

        #endregion Private methods
    }
}
