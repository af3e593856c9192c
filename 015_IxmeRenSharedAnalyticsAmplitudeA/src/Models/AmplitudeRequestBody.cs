/*
 * Top-level JSON payload holding the API key and an events list; the provider creates one per call
 * and adds a single event before serializing it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Models
{
    public class AmplitudeRequestBody
    {
        public AmplitudeRequestBody(string apiKey)
        {
            ApiKey = apiKey;
        }
        
        [JsonProperty("api_key")] public string ApiKey { get; }

        [JsonProperty("events")] public IList<AmplitudeEventBody> Events { get; set; } = new List<AmplitudeEventBody>();
    }
}
