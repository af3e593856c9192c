/*
 * Maps a Flo web page URL to the matching API lookup. Chart, album and channel pages are
 * recognised by their URL prefix, and the id is whatever remains once that prefix is stripped. Any
 * other URL throws FailedToOpenUrlException.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.FloMusic.Endpoints;
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic
{
    public static class FloMusicApi
    {
        private const string ChartUrl = "https://www.music-flo.com/detail/chart/";
        private const string AlbumUrl = "https://www.music-flo.com/detail/album/";
        /// <summary>
        /// Album page URLs may end in this suffix, and it is stripped along with the prefix: a page
        /// URL ending in /123/albumtrack yields the id 123.
        /// </summary>
        private const string AlbumEndUrl = @"/albumtrack";
        private const string ChannelUrl = "https://www.music-flo.com/detail/channel/";

        public static async Task<IxmeRen.Lib.FloMusic.Models.ItemWithTracks> GetPlaylistByUrl(string url)
        {
            // Prefixes are tested in the order chart, album, channel, and the first match wins.
            if (url.Contains(ChartUrl)) return await ChartEndpoint.GetChartById(url.Replace(ChartUrl, String.Empty));
            if (url.Contains(AlbumUrl)) return await AlbumEndpoint.GetAlbumById(url.Replace(AlbumUrl, String.Empty)
                                                                                   .Replace(AlbumEndUrl, String.Empty));
            if (url.Contains(ChannelUrl)) return await ChannelEndpoint.GetChannelById(url.Replace(ChannelUrl, String.Empty));
            throw new FailedToOpenUrlException("Url: " + url + " is unsupported by the service", url);
        }
    }
}
