/*
 * Fetches a whole Vibe chart by taking the chart ID from the URL's last path segment and paging
 * through the chart API. ParsePlaylist requests pages of Limit tracks until a page comes back
 * empty or the collected count reaches the reported total. It then returns the last page's chart
 * with all collected tracks merged in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IxmeRen.Lib.NaverVibe.Models;
using IxmeRen.Lib.NaverVibe.Models.ResponseModels;
using IxmeRen.Lib.NaverVibeUrl.Constants;
using IxmeRen.Lib.NaverVibeUrl.Models;
using IxmeRen.Lib.NaverVibeUrl.Models.ResponseModels;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using Method=RestSharp.Method;

namespace IxmeRen.Lib.NaverVibeUrl
{
    public static class NaverVibeParser
    {
        /// <summary>
        /// Captures the final path segment and allows one trailing slash: for .../chart/total/ it
        /// captures total.
        /// </summary>
        private const string ChartIdPattern = @".+\/([^\/]+)\/?$";
        private const int Limit = 100;

        public static async Task<NaverVibeChart> ParsePlaylist(string url)
        {
            var baseUrl = ChartApiEndpoints.ChartApi.Append(GetChartId(url));
            // start is 1-based: a 250-track chart is fetched at 1, 101 and 201, and paging stops
            // once 250 tracks are collected.
            var offset = 1;
            var chartTracks = new List<NaverVibeTrack>();
            NaverVibeChart result;
            do
            {
                var chartResponse = await RestSharpRequest.ApiActionAsync<NaverVibeResponseModel<ChartResponse>>(
                    baseUrl.SetParameter("start", offset.ToString()).SetParameter("display", Limit.ToString()),
                    Method.Get);
                result = chartResponse.Response.Result!.Chart!;
                chartTracks.AddRange(result.Items.Tracks);
                offset += Limit;
            } while (result.Items.Tracks.Any() && chartTracks.Count < result.ChartTotalCount);

            result.Items.Tracks = chartTracks;
            return result;
        }

        private static string GetChartId(string url)
        {
            var match = Regex.Match(url, ChartIdPattern);
            return match.Groups[1].Value;
        }
    }
}
