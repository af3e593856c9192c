/*
 * Exception raised when a station page has no title node; it keeps the raw station id.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Radio.Exceptions
{
    public class StationNotFoundException : Exception
    {
        [SentryEventAdditionalInfo]
        public string StationId { get; set; }


        public StationNotFoundException(string message, string stationId) : base(message)
        {
            StationId = stationId;
        }
    }
}
