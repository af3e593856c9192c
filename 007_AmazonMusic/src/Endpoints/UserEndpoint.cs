/*
 * Fetches the user's profile from the showProfile endpoint and reduces it to an AccountInfo
 * holding an account id and a name.
 */
using System;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AmazonMusic.Abstractions;
using AmazonMusic.Models.RequestModels;
using AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Models;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels;
using IxmeRen.Lib.AmazonMusic.Models.RequestModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses.Base;


namespace AmazonMusic.Endpoints;

public class UserEndpoint : BaseEndpoint, IUserEndpoint
{
    public UserEndpoint(AmazonUser amazonUser) : base(amazonUser)
    {
    }

    public async Task<AccountInfo> GetAccountInfoAsync()
    {
        var response = await Invoke(() =>
        {
            var request = new GetAccountInfo(UserInfo);

            return Request.ExecuteWebClientTextRequest<LibraryResponse<ItemResponseBase>>("https://na.mesk.skill.music.a2z.com/api/showProfile", request);
        });

        // Only the last method in the response is read. A null or empty Methods list, or missing
        // template data, yields null here and leads to the exception below.
        var template = response.Methods?.LastOrDefault()?.Template.TemplateData;

        if (template == null)
        {
            throw new Exception("Failed to get amazon account info");
        }

        // The account id is the last '/'-separated segment of the deeplink, so "/profile/abc"
        // gives "abc". The name is the template title.
        var aboutInfo = new AccountInfo
        {
            AccountId = template.Deeplink.Split("/").LastOrDefault(),
            AccountName = template.Title
        };

        return aboutInfo;
    }
}
