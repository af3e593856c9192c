/*
 * Handles the browser redirect sent to the root path. It reads the state, error and code query
 * values and looks up the server registered under that state in LocalOAuthServer.Instances. It
 * passes that server an AuthCode on a background task, then returns an HTML page that tries to
 * close the window.
 */
using System.Net;
using IxmeRen.OAuth2.LocalServer.Models;
using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Constants;
using Unosquare.Labs.EmbedIO.Modules;

namespace IxmeRen.OAuth2.LocalServer.Controllers;

public class AuthorizationCodeController : WebApiController {
    public AuthorizationCodeController(IHttpContext context) : base(context) { }

    [WebApiHandler(HttpVerbs.Get, "/")]
    public Task<bool> GetEmpty() {
        var stateRecord = HttpContext.Request.QueryString["state"];
        // If no server is registered for the state, auth stays null and the null-conditional call
        // below skips the callback.
        LocalOAuthServer.Instances.TryGetValue(stateRecord, out var auth);

        string code = null;
        var error = HttpContext.Request.QueryString["error"];
        // The code is read only when no error parameter is present, so an error result leaves Code
        // null.
        if (error == null) code = HttpContext.Request.QueryString["code"];

        // The callback is started and not awaited, so the HTML response goes out without waiting
        // for AuthReceived subscribers to finish.
        Task.Factory.StartNew(() => { return auth?.OnAuthCodeReceived(new AuthCode(code, error)); });

        return HttpContext.HtmlResponseAsync("<html>\r\n" +
            "  <head><title>OAuth 2.0 Authentication Token Received</title></head>\r\n" +
            "  <body>\r\n" +
            "\tReceived verification code. You may now close this window.\r\n" +
            "\t<script type='text/javascript'>\r\n" +
            "\t  // This doesn't work on every browser.\r\n" +
            "\t  window.setTimeout(function() {\r\n" +
            "\t\t  this.focus();\r\n" +
            "\t\t  window.opener = this;\r\n" +
            "\t\t  window.open('', '_self', '');\r\n" +
            "\t\t  window.close();\r\n" +
            "\t\t}, 500);\r\n" +
            "\t  //if (window.opener) { window.opener.checkToken(); }\r\n" +
            "\t</script>\r\n" +
            "  </body>\r\n" +
            "</html>", HttpStatusCode.OK, true, default);
    }
}
