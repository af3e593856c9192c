/*
 * Wraps artist operations for the service: listing followed artists, searching by name, and
 * following or unfollowing. Listing and search map response models to JooxArtist. Follow and
 * unfollow go through ManageArtists, which first scrapes the artist's public HTML page for a
 * numeric follow id and then posts it to the same relation URL used for listing. Every request
 * carries the auth cookie from the shared Creds.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Joox.Endpoints.Base;
using IxmeRen.Lib.Joox.Extensions;
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Lib.Joox.Models.RequestModels;
using IxmeRen.Lib.Joox.Models.ResponseModels;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace IxmeRen.Lib.Joox.Endpoints
{
    public class ArtistEndpoint : BaseEndpoint
    {
        private const string ArtistSearchType = "2";
        private const string ArtistsUrl = "https://api.joox.com/web-fcgi-bin/m2/web_sub_relation";
        private const string ArtistPageUrl = "https://www.joox.com/my-en/artist";

        public ArtistEndpoint(JooxCreds creds) : base(creds)
        {
        }

        public async Task<List<JooxArtist>> GetArtists()
        {
            // The search type constant is parsed to an int here because this request model takes a
            // number, while SearchArtists sends the same constant as a string query value.
            var requestModel = new GetArtistsRequestModel
            {
                Wmid = Creds.Wmid,
                RequiredType = int.Parse(ArtistSearchType)
            };

            var request = RestSharpRequest.RequestPrepare(new Uri(ArtistsUrl), Method.Get)
                .WithJsonBody(requestModel)
                .AddAuthCookie(Creds);

            var response = await RestSharpRequest.ApiActionAsync<FollowedArtistsResponseModel>(request);

            // Each image URL has its "/%d" segment removed, so ".../%d" becomes "...". A null
            // Image would throw on Replace.
            return response.Artists.Select(x => new JooxArtist
            {
                Id = x.Id,
                Name = x.Name,
                Image = x.Image.Replace("/%d", string.Empty),
                Followers = x.Followers
            }).ToList();
        }

        public async Task<List<JooxArtist>> SearchArtists(string title)
        {
            var request = RestSharpRequest.RequestPrepare(SearchUrl.SetUrlParameter("key", title)
                .SetUrlParameter("type", ArtistSearchType))
                .AddAuthCookie(Creds);
            var response = await RestSharpRequest.ApiActionAsync<SearchResponseModel>(request);

            // Search results carry no follower count, and Image stays null when an artist has no
            // images.
            return response.Artists.Select(x => new JooxArtist
            {
                Id = x.Id,
                Name = x.Name,
                Image = x.Images?.FirstOrDefault()?.Url
            }).ToList();
        }

        public Task SendArtist(string id)
        {
            return ManageArtists(id, true);
        }

        public Task DeleteArtist(string id)
        {
            return ManageArtists(id, false);
        }

        /// <summary>
        /// Both directions need the follow id scraped from the artist page, so each call makes two
        /// requests: a page GET and then the relation POST.
        /// </summary>
        public async Task ManageArtists(string id, bool subscribe)
        {
            var followId = await GetArtistsFollowId(id);
            var requestModel = new ArtistManagementRequestModel(followId, Creds.Wmid, subscribe);

            var request = RestSharpRequest.RequestPrepare(ArtistsUrl, Method.Post)
                .WithJsonBody(requestModel)
                .AddAuthCookie(Creds);

            await RestSharpRequest.ApiActionRaw(request);
        }

        private async Task<int> GetArtistsFollowId(string id)
        {
            var htmlPage = await GetArtistHtmlPage(id);
            var documentNode = new HtmlDocument();
            documentNode.LoadHtml(htmlPage);
            // First throws InvalidOperationException if the page has no element whose property
            // attribute is "al:android:url". A missing "content" attribute falls back to an empty
            // string, which new Uri then rejects.
            var anchor = documentNode.DocumentNode.Descendants().First(x => x.Attributes["property"]?.Value == "al:android:url");
            var content = anchor.GetAttributeValue("content", string.Empty);

            // The attribute value is HTML-encoded (for example "&amp;" between query parameters),
            // so it must be decoded before it parses as a URI.
            var url = new Uri(HttpUtility.HtmlDecode(content));
            // Only the "id" query value is read. If it is absent or not numeric, int.Parse throws
            // and the follow or unfollow fails before any POST is sent.
            var followId = int.Parse(HttpUtility.ParseQueryString(url.Query).Get("id"));

            return followId;
        }

        private async Task<string> GetArtistHtmlPage(string id)
        {
            var url = new Uri(ArtistPageUrl)
                .Append(id);
            var request = RestSharpRequest.RequestPrepare(url.ToString(), Method.Get)
                .AddAuthCookie(Creds);

            var response = await RestSharpRequest.ApiActionRaw(request);

            // The body is decoded as UTF-8 whatever charset the response declares.
            return Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);
        }
    }
}
