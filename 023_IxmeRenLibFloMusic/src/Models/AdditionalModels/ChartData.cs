namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Wraps the chart response data, which nests the chart one level down.
    /// </summary>
    public class ChartData
    {
        public Chart? Chart { get; set; }
    }
}
