/*
 * Reads a CreateSavedQueue reply from the AVTransport service. It takes the first
 * CreateSavedQueueResponse element in that namespace, and First throws when there is none. It then
 * reads the assigned object id as text, plus tracks added, queue length and update id as ints,
 * from child elements with no namespace.
 */
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Xml.Extensions;
using System.Xml.Linq;

namespace IxmeRen.Lib.Sonos.XmlParsers
{
    public static class SavedQueueParser
    {
        public static CreateSavedQueueResponse ParseCreateSavedQueueResponse(string response)
        {
            var element = XDocument.Parse(response)
                .Descendants(XName.Get("CreateSavedQueueResponse", "urn:schemas-upnp-org:service:AVTransport:1"))
                .First();

            return new CreateSavedQueueResponse
            {
                AssignedObjectId = element.GetValueOrDefault(XName.Get("AssignedObjectID")),
                TracksAdded = element.GetValueOrDefault<int>(XName.Get("NumTracksAdded")),
                NewQueueLength = element.GetValueOrDefault<int>(XName.Get("NewQueueLength")),
                NewUpdateId = element.GetValueOrDefault<int>(XName.Get("NewUpdateID")),
            };
        }
    }
}
