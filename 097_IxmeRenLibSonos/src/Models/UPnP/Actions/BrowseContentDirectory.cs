/*
 * Request body for the ContentDirectory Browse action that holds the paging position, filter,
 * browse flag and object id. The short constructor uses an empty filter and BrowseDirectChildren,
 * which lists an object's children rather than its own metadata.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Sonos.Models.UPnP.Interfaces;

namespace IxmeRen.Lib.Sonos.Models.UPnP.Actions
{
    public class BrowseContentDirectory : IUPnPBody
    {
        public int StartingIndex { get; set; }

        public int RequestedCount { get; set; }

        public string Filter { get; set; }

        public string BrowseFlag { get; set; }

        public string ObjectId { get; set; }

        public BrowseContentDirectory(int startingIndex, int requestedCount, string objectId) : this(startingIndex, requestedCount, objectId, string.Empty, "BrowseDirectChildren")
        {
        }

        public BrowseContentDirectory(int startingIndex, int requestedCount, string objectId, string filter, string browseFlag)
        {
            StartingIndex = startingIndex;
            RequestedCount = requestedCount;
            ObjectId = objectId;
            Filter = filter;
            BrowseFlag = browseFlag;
        }

        public IEnumerable<UPnPArgument> GetArguments()
        {
            // Emits six named arguments in the order the Browse action takes them. SortCriteria is
            // always sent empty.
            return new[]
            {
                new UPnPArgument("ObjectID", ObjectId),
                new UPnPArgument("BrowseFlag", BrowseFlag),
                new UPnPArgument("Filter", Filter),
                new UPnPArgument("StartingIndex", StartingIndex),
                new UPnPArgument("RequestedCount", RequestedCount),
                new UPnPArgument("SortCriteria", string.Empty)
            };
        }
    }
}
