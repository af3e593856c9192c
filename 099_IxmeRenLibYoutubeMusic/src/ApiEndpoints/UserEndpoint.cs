/*
 * Wraps the account calls to the music service for one user: reading the account email, checking
 * for and creating a channel, listing and switching channels, and collecting recap playlists.
 * Every request goes through the shared Request object with the UserInfo held by the base class,
 * so SwitchChannel changes which channel later calls act for. GetRecaps first calls
 * GetUserBrowseId to learn the browse id it posts. CreateYoutubeChannel must fetch the creation
 * form to get a token before it posts the create call. Much of the parsing assumes the expected
 * response shape and throws when a piece is absent.
 */
using IxmeRen.Lib.YouTube.Core;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.Settings;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.Shared;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Lib.YoutubeMusic.Abstractions;
using IxmeRen.Lib.YoutubeMusic.ApiEndpoints.Base;
using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Exceptions;
using IxmeRen.Lib.YoutubeMusic.Exceptions.Base;
using IxmeRen.Lib.YoutubeMusic.Helper;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.YoutubeMusic.ApiEndpoints
{
    public class UserEndpoint : EndpointBase, IUserEndPoint
    {
        public UserEndpoint(UserData userInfo, Request request, Action<object> invokeOnFault) :
            base(userInfo, request, invokeOnFault)
        {
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. Indexing Items[2] assumes the
        /// settings response has at least three items. It picks the first setting whose confirm
        /// dialog's first message has a first run with non-null text, then walks the same path
        /// again to read that text.
        /// </summary>
        private Task<string> GetUserNameFromSettings(YouTubeSettingsResponse response)
        {
            var username = response.Items[2].CategoryCollectionRenderer?
                .Items?.FirstOrDefault(p => p?.SettingActionRenderer?
                    .ConfirmDialog?.ConfirmDialogRenderer?.DialogMessages?.FirstOrDefault()?.Runs?.FirstOrDefault()
                    ?.Text
                    is not null)?.SettingActionRenderer?.ConfirmDialog?.ConfirmDialogRenderer?.DialogMessages?
                .FirstOrDefault()?.Runs?.FirstOrDefault()?.Text;

            // The result is null when no setting matches or any link before the item filter is
            // missing; the exception carries the whole response.
            if (username is null)
                throw new NullableYoutubeNameException(response);

            return Task.FromResult(username);
        }

        public async Task<string> GetUserEmail()
        {
            var settings = await Request
                .PostWithDeserializationToAsync<YouTubeSettingsResponse>(
                    $"{TextConstants.BaseUrl}account/get_setting",
                    new BaseContext(),
                    UserInfo,
                    true);

            var username = await GetUserNameFromSettings(settings);
            // The dialog text is handed to EmailHelper, so the returned value depends entirely on
            // how that helper parses it.
            return EmailHelper.ExtractEmail(username);
        }

        public async Task<bool> IsChannelCreated()
        {
            var context = new ChannelCreationContext();

            var response = await Request
                .PostWithDeserializationToAsync<ChannelCreationResponse>(
                    $"{TextConstants.BaseUrl}channel/get_channel_creation_form",
                    context, UserInfo, true);

            // Returns true when the form response has no ChannelCreation section, and false
            // whenever a creation form comes back.
            return response.ChannelCreation is null;
        }

        public async Task CreateYoutubeChannel()
        {
            var context = new ChannelCreationContext();

            var channelCreation = await Request
                .PostWithDeserializationToAsync<ChannelCreationResponse>(
                    $"{TextConstants.BaseUrl}channel/get_channel_creation_form",
                    context, UserInfo, true);


            // This checks only the top-level response; a missing nested part in the chain below
            // raises NullReferenceException.
            if (channelCreation is null)
                throw new NullReferenceException("response is empty");

            // Takes the token from the first button that has a service endpoint; First throws
            // InvalidOperationException if no button has one.
            var channelCreationToken = channelCreation.ChannelCreation.ChannelCreationForm.buttons
                .First(x => x.ButtonRenderer.ServiceEndpoint != null)
                .ButtonRenderer.ServiceEndpoint.ChannelCreationServiceEndpoints.ChannelCreationToken;

            // The create response is deserialized but not used, so the method counts as done
            // whenever no exception is thrown.
            await Request.PostWithDeserializationToAsync<ChannelCreationResponse>(
                $"{TextConstants.BaseUrl}channel/create_channel",
                new CreateChannelContext(channelCreationToken), UserInfo, true);
        }

        /// <summary>
        ///     Switches the active channel to the specified target channel.
        /// </summary>
        /// <param name="targetChannel">The target channel to switch to.</param>
        public void SwitchChannel(YouTubeChannel targetChannel)
        {
            // Changes the shared UserInfo in place, and every request in this class passes
            // UserInfo along, so later calls run as the target channel. The page id and token are
            // replaced together so they stay paired.
            UserInfo.PageId = targetChannel.PageId;
            UserInfo.DatasyncIdToken = targetChannel.DatasyncIdToken;
        }

        public async Task<Dictionary<string, List<YouTubeChannel>>> GetUserChannels()
        {
            var response = await Request
                .GetWithDeserializationToAsync<SelectChannelModel>("https://music.youtube.com/getAccountSwitcherEndpoint", UserInfo, true, true);

            // Groups channels by Email, keeping the order that ParseChannels produced. For
            // example, two channels under one email and one under another give two keys, with
            // lists of two and one.
            var channels = Utils.ParseChannels(response).GroupBy(x => x.Email)
                .ToDictionary(key => key.Key, value => value.ToList());
            // An empty result is treated as an error rather than returned as an empty dictionary.
            if (channels.Any())
                return channels;
            throw new EmptyYtChannelsException("No channels for this account", response);
        }

        public async Task<string> GetUserBrowseId()
        {
            var context = new BaseContext();
            var response = await
                Request.PostWithDeserializationToAsync<JObject>(
                    $"{TextConstants.BaseUrl}account/account_menu?key=API_KEY_PLACEHOLDER",
                    context, UserInfo);

            // The recursive JSONPath matches browseEndpoint.browseId anywhere in the menu response
            // and takes the first match in document order; First throws if there is none.
            var channelId = response.SelectTokens("$..browseEndpoint.browseId").First();
            return channelId.ToString();
        }

        public async Task<Dictionary<string, string>> GetRecaps()
        {
            var result = new Dictionary<string, string>();

            var channelId = await GetUserBrowseId();

            var context = new BrowseContext(channelId);

            var response = await
                Request.PostWithDeserializationToAsync<Temperatures>(
                    $"{TextConstants.BaseUrl}browse?key=API_KEY_PLACEHOLDER",
                    context, UserInfo);

            // Looks only at the first tab, for the first carousel shelf whose header's first title
            // run contains "Recap", compared with case sensitivity.
            var content = response.Contents.SingleColumnBrowseResultsRenderer.Tabs.First().TabRenderer.Content
                .SectionListRenderer.Contents
                .FirstOrDefault(x =>
                    x.MusicCarouselShelfRenderer != null &&
                    x.MusicCarouselShelfRenderer.Header.MusicCarouselShelfBasicHeaderRenderer.Title.Runs
                        .First()
                        .Text.Contains("Recap"));

            // With no recap shelf the caller gets an empty dictionary, not an exception.
            if (content == null)
                return result;

            foreach (var item in content.MusicCarouselShelfRenderer.Contents)
            {
                var title = item.MusicTwoRowItemRenderer.Title.Runs.First().Text;
                var browseId = item.MusicTwoRowItemRenderer.NavigationEndpoint.BrowseEndpoint.BrowseId;

                // The indexer overwrites instead of throwing, so if two items share a title, the
                // later item's browse id is kept.
                result[title] = browseId;
            }

            return result;
        }
    }
}
