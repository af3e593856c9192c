/*
 * Pages through a speaker's UPnP ContentDirectory Browse action in blocks of 1000 entries and
 * hands each SOAP reply to the caller's parser. It gathers the parsed items, then stamps each one
 * with the speaker URL so that its CoverUrl can be built.
 */
using IxmeRen.Lib.Sonos.Const;
using IxmeRen.Lib.Sonos.Models.Media.Base;
using IxmeRen.Lib.Sonos.Models.UPnP.Actions;

namespace IxmeRen.Lib.Sonos.Helper
{
    public static class ContentDirectoryBrowser
    {
        private const int MaxRequestedCount = 1000;
        
        public static async Task<List<T>> Browse<T>(string speakerUrl, string objectId, Func<string, List<T>> parsingFunc) where T : SonosMediaItemBase
        {
            var items = new List<T>();
            var offset = 0;
            int itemsCount;
            do
            {
                var response = await ExecuteBrowseRequest(speakerUrl, objectId, offset, MaxRequestedCount);
                var parsed = parsingFunc.Invoke(response);
                items.AddRange(parsed);
                itemsCount = parsed.Count;
                offset += MaxRequestedCount;
            } while (itemsCount == MaxRequestedCount);
            items.ForEach(x => x.SpeakerUrl = speakerUrl);
            return items;
        }

        private static async Task<string> ExecuteBrowseRequest(string speakerUrl, string objectId, int startingIndex, int requestedCount)
        {
            var endpoint = UPnPEndpoints.GetContentDirectoryEndpoint(speakerUrl);
            var action = new BrowseContentDirectory(startingIndex, requestedCount, objectId);
            const string serviceType = "urn:schemas-upnp-org:service:ContentDirectory:1";

            return await UPnPClient.ExecuteAction(endpoint, "Browse", serviceType, action);
        }
    }
}
