using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics.Models
{
    public class AmplitudeEventBody
    {
        /// <summary>
        /// deviceInfo and geolocationInfo must not be null, as their properties are read
        /// immediately.
        /// </summary>
        public AmplitudeEventBody(string appVersion, string deviceId, string eventType, string language, long sesssionId, 
            IDictionary<string, string> userProperties, IDictionary<string, object> eventProperties, AmplitudeDeviceInfo deviceInfo, 
            AmplitudeGeolocationInfo geolocationInfo)
        {
            AppVersion = appVersion;
            DeviceId = deviceId;
            // UserId is set to the device ID, so every event from one device shares one user
            // identity.
            UserId = deviceId;
            EventType = eventType;
            Language = language;

            // Stored by reference, not copied: serialization reflects the dictionary's contents at
            // the moment it runs, including country, ip and any license or email entries.
            UserProperties = userProperties;
            EventProperties = eventProperties;
            SesssionId = sesssionId;

            Platform = deviceInfo.Platform;
            OsName =  deviceInfo.OsName;
            OsVersion = deviceInfo.OsVersion;
            DeviceModel = deviceInfo.DeviceModel;

            // Ip and Country are also sent at the top level, taken from the user properties when
            // the event was built.
            Ip = geolocationInfo.Ip;
            Country = geolocationInfo.Country;
        }

        [JsonProperty("device_id")] public string DeviceId { get; }
        
        /// <remarks>
        /// The documentation states that DeviceId and UserId should be different identifiers,
        /// but this seems to simplify analytics, as data from the same device can be matched
        /// and counted without using feature of identity resolution
        /// (https://amplitude.zendesk.com/hc/en-us/articles/234866388-Device-ID-tracking)
        /// In the same time Amplitude suggests that UserId should be non-hashed device ID.
        /// (https://help.amplitude.com/hc/en-us/articles/115002323627#id-4-user_id)
        /// </remarks>
        [JsonProperty("user_id")] public string UserId { get; }
        [JsonProperty("event_type")] public string EventType { get; }
        [JsonProperty("app_version")] public string AppVersion { get; }
        [JsonProperty("language")] public string Language { get; }
        [JsonProperty("ip")] public string Ip { get; }
        [JsonProperty("country")] public string Country { get; }

        [JsonProperty("platform")] public string Platform { get; }
        [JsonProperty("os_name")] public string OsName { get; }
        [JsonProperty("os_version")] public string OsVersion { get; }
        [JsonProperty("device_model")] public string DeviceModel { get; }
        /// <summary>
        /// Serialized as session_id; the property name spelling does not affect the JSON.
        /// </summary>
        [JsonProperty("session_id")] public long SesssionId { get; }

        /// <remarks>
        /// Should contain Country and IP first
        /// </remarks>
        [JsonProperty("user_properties")]
        public IDictionary<string, string> UserProperties { get; }

        [JsonProperty("event_properties")] public IDictionary<string, object> EventProperties { get; }
    }
}
