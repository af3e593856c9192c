/*
 * Fetches the signed-in user's Dailymotion playlists and each playlist's videos over HTTP,
 * deserializing the JSON with Json.NET. GetPlayListsAsync calls GetObjectAsync once for the
 * playlist list and once per playlist. GetObjectAsync builds each request and calls AddHeader to
 * attach the Token value as a bearer credential.
 */
using Newtonsoft.Json;
using IxmeRen.Dailymotion.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace IxmeRen.Dailymotion
{
    public class DailymotionApi
    {
        /// <summary>
        /// Adds the Authorization header only when useToken is true; any exception while adding it
        /// is swallowed, so the request goes out without the header.
        /// </summary>
        public void AddHeader(bool useToken, WebRequest request)
        {
            try
            {
                if (useToken)
                {
                    request.Headers.Add("Authorization: Bearer " + Token);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns default(T), which is null for these classes, on any failure: a network error, an
        /// error status that WebRequest raises as an exception, or JSON that won't deserialize.
        /// </summary>
        public async Task<T> GetObjectAsync<T>(string url, bool useToken = false, string requestMethod = "GET")
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Method = requestMethod;
                AddHeader(useToken, request);

                using (var response = (await request.GetResponseAsync()).GetResponseStream())
                {
                    var reader = new StreamReader(response);
                    string content = reader.ReadToEnd();
                    reader.Dispose();
                    return JsonConvert.DeserializeObject<T>(content);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public string Token { get; set; }

        public async Task<List<PlaylistDaily>> GetPlayListsAsync()
        {
            try
            {
                string url = "https://api.dailymotion.com/playlists?owner=me";
                // If this fetch fails, data is null and data.Data throws, which the catch turns
                // into an empty list.
                var data = await GetObjectAsync<Owner<PlaylistDaily>>(url, true);

                foreach (var item in data.Data)
                {
                    url = "https://api.dailymotion.com/playlist/" + item.Id + "/videos";
                    // Requests run one playlist at a time. If any one fails, tracks is null and
                    // the method returns an empty list rather than a partial result.
                    var tracks = await GetObjectAsync<Owner<TrackDaily>>(url, true);
                    item.TrackDailys = tracks.Data;
                }

                return data.Data;
            }
            catch
            {
                return new List<PlaylistDaily>();
            }
        }
    }
}
