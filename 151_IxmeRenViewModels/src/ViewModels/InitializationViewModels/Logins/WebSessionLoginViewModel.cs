using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.NativeWebView;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in on the service's web page whose session the service's client goes on with: the page's cookies and
/// tokens, which the page posts to the program once the user has signed in (a JSON object of named values, such as
/// {"Cookie": "...", "UserId": "..."}), become the account's credentials. A page that goes to RedirectUrl completes
/// the sign-in with that address, as in a WebPageLoginViewModel.
/// </summary>
public class WebSessionLoginViewModel : WebPageLoginViewModel
{
    private bool _isCompleted;

    public WebSessionLoginViewModel(string serviceName, string loginUrl, string redirectUrl, Func<AccountInfo, Task> authorize)
        : base(serviceName, loginUrl, redirectUrl, authorize)
    {
    }

    /// <summary>
    /// The credential that keeps the page's cookies ("name=value; ...").
    /// </summary>
    public const string CookieKey = "Cookie";

    public override async Task WebMessageReceivedAsync(WebView webView, Uri url, string json, CancellationToken token)
    {
        var values = ReadValues(json);
        if (_isCompleted || values.Count == 0)
        {
            return;
        }

        _isCompleted = true;
        var accountInfo = new AccountInfo();
        foreach (var (key, value) in values)
        {
            accountInfo.SaveCred(key, value);
        }

        GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
        await AuthorizeAsync(accountInfo);
    }

    /// <summary>
    /// The named values of the page's message; a message that is no JSON object gives none.
    /// </summary>
    public static Dictionary<string, string> ReadValues(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<JObject>(json ?? string.Empty)?.Properties()
                .Where(x => x.Value.Type != JTokenType.Null)
                .ToDictionary(x => x.Name, x => x.Value.Type == JTokenType.String ? x.Value.ToString() : x.Value.ToString(Formatting.None))
                ?? new Dictionary<string, string>();
        }
        catch (JsonException)
        {
            return new Dictionary<string, string>();
        }
    }
}
