/*
 * Fetches a Flo chart by id from the display API and unwraps it from its ChartData envelope.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.FloMusic.Models;
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    public static class ChartEndpoint
    {
        private const string EndpointRoot = @"display/v1/browser/chart/";
        /// <summary>
        /// Get chart by id
        /// </summary>
        /// <param name="id">Chart id</param>
        /// <returns></returns>
        public static async Task<Chart?> GetChartById(string id)
        {
            // The chart sits one level deeper, under Data.Chart; a null Data makes this member
            // access throw NullReferenceException, while a missing Chart yields null.
            return (await RestSharpRequest.ApiActionAsync<Response<ChartData>>(RequestHelper.BaseRequest(EndpointRoot + id, RestSharp.Method.Get))).Data!.Chart;
        }
    }
}
