using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using IxmeRen.Analytics.Abstractions;
using Newtonsoft.Json;
using Polly;
using RestSharp;

namespace IxmeRen.Shared.Analytics.GoogleSheetsAnalytics
{
    /// <summary>
    /// Appends each logged event as one row of a Google Sheets spreadsheet: the time (UTC), the
    /// event's type name, the user properties and the event's public properties as JSON.
    /// </summary>
    public class GoogleSheetsAnalytics : BaseAnalyticsProvider
    {
        private const string ApiKey = "YOUR_GOOGLE_SHEETS_API_KEY";
        private const string SpreadsheetId = "YOUR_SPREADSHEET_ID";
        private const string Range = "Events!A1";
        private const int RetryRequestsCount = 3;

        private readonly RestClient _restClient = new();

        private readonly IDictionary<AnalyticsUserPropertiesEnum, string> _userProperties =
            new Dictionary<AnalyticsUserPropertiesEnum, string>();

        protected override async Task LogEventInternal(object @event)
        {
            var endpoint = $"https://sheets.googleapis.com/v4/spreadsheets/{SpreadsheetId}/values/" +
                           $"{Uri.EscapeDataString(Range)}:append?valueInputOption=RAW&key={ApiKey}";

            var properties = @event
                .GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .ToDictionary(p => p.Name, p => p.GetValue(@event));

            var row = new List<string>
            {
                DateTime.UtcNow.ToString("u"),
                @event.GetType().Name
            };
            row.AddRange(System.Enum.GetValues<AnalyticsUserPropertiesEnum>()
                .Select(key => _userProperties.TryGetValue(key, out var value) ? value : string.Empty));
            row.Add(JsonConvert.SerializeObject(properties));

            var request = new RestRequest(endpoint, Method.Post);
            request.AddJsonBody(JsonConvert.SerializeObject(new { values = new[] { row } }));

            // Only HttpRequestException is retried, as for the other providers.
            await Policy
                .Handle<HttpRequestException>()
                .RetryAsync(retryCount: RetryRequestsCount)
                .ExecuteAsync(() => _restClient.PostAsync(request));
        }

        /// <summary>
        /// Kept for every event logged afterwards; a later value replaces an earlier one.
        /// </summary>
        public override void SetUserProperty(AnalyticsUserPropertiesEnum key, string value)
        {
            _userProperties[key] = value;
        }
    }
}
