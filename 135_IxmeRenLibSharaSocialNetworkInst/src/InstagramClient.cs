/*
 * Keeps one shared Instagram session in static fields. Login builds the API client for the given
 * credentials and marks the session authenticated once a login succeeds. UploadHistory then
 * downloads an image and posts it as a story photo. Login must succeed first, or uploads return
 * false.
 */
using InstagramApiSharp.API;
using InstagramApiSharp.API.Builder;
using InstagramApiSharp.Classes;
using InstagramApiSharp.Classes.Models;
using InstagramApiSharp.Logger;
using System.Threading.Tasks;

namespace IxmeRen.Lib.SharaSocialNetwork.Instagram
{
    public static class InstagramClient
    {
        private static ImageHandler _imageHandler = new ImageHandler();

        private static UserSessionData _userSessionData;
        private static IInstaApi _instApi;

        public static bool IsAuth { get; private set; }

        public static async Task<string> Login(string login, string password)
        {
            _userSessionData = new UserSessionData
            {
                UserName = login,
                Password = password
            };
            _instApi = InstaApiBuilder.CreateBuilder()
                .SetUser(_userSessionData)
                .UseLogger(new DebugLogger(LogLevel.Exceptions))
                .SetRequestDelay(RequestDelay.FromSeconds(5, 40))
                .Build();
            var resultLogin = await _instApi.LoginAsync();
            if (!resultLogin.Succeeded)
            {
                // Rejected credentials are reported at once; any other failure gets exactly one
                // more login attempt.
                if (resultLogin.Info.Message.Equals("Invalid Credentials"))
                {
                    return resultLogin.Info.Message;
                }
                resultLogin = await _instApi.LoginAsync();
                if (!resultLogin.Succeeded)
                {
                    return resultLogin.Info.Message;
                }
            }
            IsAuth = true;
            // An empty string means success; a failure returns the API's message text.
            return string.Empty;
        }

        public static async Task<bool> UploadHistory(ImageInstagram imageInstagram)
        {
            if (imageInstagram == null)
            {
                return false;
            }
            // Without a successful login there is no usable session, so false is returned.
            if (IsAuth)
                return (await _instApi.StoryProcessor.UploadStoryPhotoAsync(new InstaImage()
                {
                    ImageBytes = _imageHandler.DownloadImage(imageInstagram)
                }, "image", null)).Succeeded;

            return false;
        }
    }
}
