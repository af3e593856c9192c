/*
 * Holds the Vibe chart-track API address that chart requests are built from.
 */
using System;

namespace IxmeRen.Lib.NaverVibeUrl.Constants
{
    public static class ChartApiEndpoints
    {
        public static readonly Uri ChartApi = new ("https://apis.naver.com/vibeWeb/musicapiweb/vibe/v1/chart/track");
    }
}
