/*
 * Wrapper whose optional Chart property carries the chart in a response.
 */
namespace IxmeRen.Lib.NaverVibeUrl.Models.ResponseModels
{
    public class ChartResponse
    {
        public NaverVibeChart? Chart { get; set; }
    }
}
