/*
 * Chart model: title, optional description, API-reported total track count, and tracks nested
 * under an items object, matching the paged response shape.
 */
using System.Collections.Generic;
using IxmeRen.Lib.NaverVibe.Models;

namespace IxmeRen.Lib.NaverVibeUrl.Models
{
    public class NaverVibeChart
    {
        public string Title { get; set; } = null!;
        public string? Description { get; set; } = null!;
        public long ChartTotalCount { get; set; }
        public NaverVibeChartItems Items { get; set; } = null!;
    }

    public class NaverVibeChartItems
    {
        public List<NaverVibeTrack> Tracks { get; set; } = null!;
    }
}
