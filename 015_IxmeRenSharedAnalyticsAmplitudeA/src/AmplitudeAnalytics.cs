/*
 * Turns attributed event objects into JSON requests and posts them to the analytics HTTP endpoint.
 * LogEventInternal reads the event name from the class attribute and collects every attributed
 * property into an event-properties dictionary. It then wraps these with app version, device id,
 * session id, culture, OS data and user properties into a one-event request body, which is posted
 * with retries. SetUserProperty writes into the shared user-properties dictionary, which later
 * events send and from which they read country and IP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Analytics.Abstractions;
using IxmeRen.Shared.Analytics.AmplitudeAnalytics.Attributes;
using IxmeRen.Shared.Analytics.AmplitudeAnalytics.Models;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using Newtonsoft.Json;
using Polly;
using RestSharp;

namespace IxmeRen.Shared.Analytics.AmplitudeAnalytics
{
    public class AmplitudeAnalytics : BaseAnalyticsProvider
    {
        private const string ApiKey = "YOUR_AMPLITUDE_API_KEY";
        private const string ApiEndpoint = "https://api2.amplitude.com/2/httpapi";
        /// <summary>
        /// Polly's RetryAsync retries this many times after the first attempt, so a request is
        /// tried at most four times.
        /// </summary>
        private const int RetryReqeustsCount = 3;

        private readonly RestClient _restClient;
        private readonly string _deviceId;
        private readonly string _appVersion;
        private readonly long _sessionId;

        /// <summary>
        /// Country and Ip start as empty strings so the lookups made while building each event find
        /// both keys before SetUserProperty is called; other keys appear only once they are set.
        /// </summary>
        private readonly IDictionary<string, string> _userProperties =
            new Dictionary<string, string>
            {
                {AmplitudeUserPropertiesName.Country, string.Empty},
                {AmplitudeUserPropertiesName.Ip, string.Empty}
            };

        public AmplitudeAnalytics(string deviceId, string appVersion, long sessionId)
        {
            _restClient = new RestClient();
            _deviceId = deviceId;
            _appVersion = appVersion;
            _sessionId = sessionId;
        }

        protected override async Task LogEventInternal(object @event)
        {
            var eventAttr =
                (AmplitudeEventAttribute) @event.GetType().GetCustomAttribute(typeof(AmplitudeEventAttribute));
            var name = eventAttr?.EventName;
            // An event is rejected both when its class lacks the attribute and when the attribute
            // was given a null name.
            if (name == null) throw new InvalidOperationException(@event.GetType().Name + " type does not contain the AmplitudeEventAttribute");

            var request = new RestRequest(ApiEndpoint, Method.Post);

            var body = new AmplitudeRequestBody(ApiKey);
            var parameters = new Dictionary<string, object>();

            var eventProperties = @event
                .GetType()
                .GetProperties()
                .Where(p => p.GetCustomAttribute(typeof(AmplitudeEventParameterAttribute)) != null);

            foreach (var eventProperty in eventProperties)
            {
                var attr = eventProperty.GetCustomAttribute(typeof(AmplitudeEventParameterAttribute)) as
                    AmplitudeEventParameterAttribute;
                var paramName = attr.ParameterName;
                var paramValue = eventProperty.GetValue(@event);
                // The key is the attribute's name, or the property name when that is null or
                // empty; e.g. a bare [AmplitudeEventParameter] on Count gives "Count", and two
                // properties resolving to the same key make Add throw.
                parameters.Add(paramName.IsNullOrEmpty() ? eventProperty.Name : paramName, paramValue);
            }

            // The same _userProperties instance is passed in, so the body carries every user
            // property set so far; it is serialized right after this step.
            body.Events.Add(new(_appVersion, _deviceId, name,
                Thread.CurrentThread.CurrentCulture.Name,
                _sessionId, _userProperties, parameters, new(
                    $"{Environment.OSVersion.Platform}", Environment.OSVersion.VersionString,
                    $"{Environment.OSVersion.Version}", Environment.MachineName ?? ""),
                new(_userProperties[AmplitudeUserPropertiesName.Country],
                    _userProperties[AmplitudeUserPropertiesName.Ip])));

            request.AddJsonBody(JsonConvert.SerializeObject(body));

            // Only HttpRequestException triggers a retry; any other exception reaches the caller
            // at once.
            await Policy
                .Handle<HttpRequestException>()
                .RetryAsync(retryCount: RetryReqeustsCount)
                .ExecuteAsync(() => _restClient.PostAsync(request));
        }

        public override void SetUserProperty(AnalyticsUserPropertiesEnum key, string value)
        {
            // A key without a mapping throws before anything is stored, leaving the dictionary
            // unchanged.
            var propertyName = key switch
            {
                AnalyticsUserPropertiesEnum.LicenseType => "license_type",
                AnalyticsUserPropertiesEnum.Country => AmplitudeUserPropertiesName.Country,
                AnalyticsUserPropertiesEnum.Ip => AmplitudeUserPropertiesName.Ip,
                AnalyticsUserPropertiesEnum.Email => AmplitudeUserPropertiesName.Email,
                _ => throw new ArgumentException($"There is no predefined name for this key -> {key}", nameof(key))
            };

            // An existing key is overwritten, so the last value set wins.
            _userProperties[propertyName] = value;
        }
    }
}
