/*
 * Holds the values read from a CreateSavedQueue reply: the new queue's object id, the tracks
 * added, the queue length and the update id.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response
{
    public class CreateSavedQueueResponse
    {
        public string AssignedObjectId { get; set; }
        public int TracksAdded { get; set; }
        public int NewQueueLength { get; set; }
        public int NewUpdateId { get; set; }
    }
}
