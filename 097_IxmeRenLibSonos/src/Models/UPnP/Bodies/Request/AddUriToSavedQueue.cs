/*
 * Request body that inserts one URI into an existing saved queue at a given index. It combines the
 * base's fixed instance id and empty metadata with the queue's object id and update id.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Base;
using IxmeRen.Lib.Sonos.Models.UPnP.Interfaces;

namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Request
{
    public class AddUriToSavedQueue : SavedQueueBodyBase, IUPnPBody
    {
        public string ObjectId { get; }

        public int UpdateId { get; }
        
        public int AddAtIndex { get; }

        /// <summary>
        /// The parameter order is object id, URI, update id, then insertion index. Swapping the two
        /// ints compiles silently.
        /// </summary>
        public AddUriToSavedQueue(string objectId, string enqueueUri, int updateId, int addAtIndex) : base(enqueueUri)
        {
            ObjectId = objectId;
            UpdateId = updateId;
            AddAtIndex = addAtIndex;
        }

        /// <summary>
        /// Emits six arguments, with instance id and metadata coming from the base constants.
        /// </summary>
        public IEnumerable<UPnPArgument> GetArguments()
        {
            return new[]
            {
                new UPnPArgument("InstanceID", InstanceId),
                new UPnPArgument("ObjectID", ObjectId),
                new UPnPArgument("UpdateID", UpdateId),
                new UPnPArgument("EnqueuedURI", EnqueuedUri),
                new UPnPArgument("EnqueuedURIMetaData", EnqueuedUriMetaData),
                new UPnPArgument("AddAtIndex", AddAtIndex)
            };
        }
    }
}
