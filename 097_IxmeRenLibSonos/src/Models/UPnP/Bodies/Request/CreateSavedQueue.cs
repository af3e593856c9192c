/*
 * Request body that creates a saved queue with a given title. It passes an empty enqueued URI to
 * the base, so only the title varies between requests. It emits instance id, title, URI and
 * metadata as four arguments.
 */
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Base;
using IxmeRen.Lib.Sonos.Models.UPnP.Interfaces;

namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Request
{
    public class CreateSavedQueue : SavedQueueBodyBase, IUPnPBody
    {
        public string Title { get; set; }

        public CreateSavedQueue(string title) : base(string.Empty)
        {
            Title = title;
        }
        
        public IEnumerable<UPnPArgument> GetArguments()
        {
            return new[]
            {
                new UPnPArgument("InstanceID", InstanceId),
                new UPnPArgument("Title", Title),
                new UPnPArgument("EnqueuedURI", EnqueuedUri),
                new UPnPArgument("EnqueuedURIMetaData", EnqueuedUriMetaData)
            };
        }
    }
}
