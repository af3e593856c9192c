/*
 * CSS selectors for trending song lists, item spans and list-item parent-node spans.
 */
namespace IxmeRen.Lib.Gaana.Constants.Selectors
{
    public class TracksSelectors
    {
        public const string TrackList = "div.trendingsongs > ul";
        public const string TrackJson = "div.item > span";
        public const string TrackAjax = "li.list-item span.parentnode";
    }
}
