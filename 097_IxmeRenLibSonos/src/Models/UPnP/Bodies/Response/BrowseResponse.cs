/*
 * Holds a Browse reply's returned-item count and its raw Result text, which is parsed later as
 * XML.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response
{
    public class BrowseResponse
    {
        public int NumbersReturned { get; set; }

        public string RawData { get; set; }
    }
}
