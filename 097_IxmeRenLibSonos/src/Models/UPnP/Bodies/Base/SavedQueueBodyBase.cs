/*
 * Base for saved-queue request bodies that fixes instance id 0 and empty URI metadata. Each
 * request supplies its own enqueued URI.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Base
{
    public class SavedQueueBodyBase
    {
        public const int InstanceId = 0;
        public const string EnqueuedUriMetaData = "";
        
        public string EnqueuedUri { get; set; }
        
        public SavedQueueBodyBase(string enqueuedUri)
        {
            EnqueuedUri = enqueuedUri;
        }
    }
}
