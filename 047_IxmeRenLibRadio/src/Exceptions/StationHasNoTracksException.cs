/*
 * Exception carrying the slug of a station whose playlist page held no track entries.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Radio.Exceptions
{
    public class StationHasNoTracksException : Exception
    {
        [SentryEventAdditionalInfo]
        public string Station { get; set; }


        public StationHasNoTracksException(string message, string stationSlug) : base(message)
        {
            Station = stationSlug;
        }
    }
}
