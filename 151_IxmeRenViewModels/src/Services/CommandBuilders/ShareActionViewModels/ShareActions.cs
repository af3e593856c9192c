/*
 * Share targets derive from an abstract base that stores the icon style class and declares
 * ShareAsync(item, link). The web targets append the escaped link to a stored share-page prefix
 * and open the result in the browser. The Instagram target first signs in through two input boxes
 * if the client is not yet signed in. It then uploads the item's image and shows the result in a
 * message box.
 */
using System;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.SharaSocialNetwork.Instagram;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Services.CommandBuilders.ShareActionViewModels;

/// <summary>
/// A place that the share dialog sends an item's link to.
/// </summary>
public abstract class ShareActionViewModel : IShareActionViewModelBase
{
    protected ShareActionViewModel(string iconClass)
    {
        IconClass = iconClass;
    }

    public string IconClass { get; }

    public abstract Task ShareAsync(IxmeRenModelBase item, string link);
}

/// <summary>
/// The site's share page for the link, in the browser.
/// </summary>
public class WebShareActionViewModel : ShareActionViewModel
{
    private readonly string _shareUrl;

    public WebShareActionViewModel(string iconClass, string shareUrl) : base(iconClass)
    {
        _shareUrl = shareUrl;
    }

    public static WebShareActionViewModel Facebook() => new("Facebook", "https://www.facebook.com/sharer/sharer.php?u=");

    public static WebShareActionViewModel Twitter() => new("Twitter", "https://twitter.com/intent/tweet?url=");

    /// <summary>
    /// Escaping keeps the link's own "?", "&amp;" and "=" inside the prefix's query value; for
    /// example "a?b=1" becomes "a%3Fb%3D1".
    /// </summary>
    public override Task ShareAsync(IxmeRenModelBase item, string link)
    {
        (_shareUrl + Uri.EscapeDataString(link)).OpenUrl();
        // Opening the URL is not awaited, so the returned task is already complete.
        return Task.CompletedTask;
    }
}

/// <summary>
/// The item's picture as an Instagram story (135), after a sign-in with the user's name and password.
/// </summary>
public class InstagramShareActionViewModel : ShareActionViewModel
{
    public InstagramShareActionViewModel() : base("Instagram")
    {
    }

    public override async Task ShareAsync(IxmeRenModelBase item, string link)
    {
        // Sign-in is asked for only while the client is not signed in, so later shares go straight
        // to the upload.
        if (!InstagramClient.IsAuth)
        {
            var user = await MessageBox.ShowMessageWithInput("Instagram", "User name", new IxmeRenMessageBoxButton("Next"));
            // An empty or cancelled user name ends the share quietly, before the password prompt.
            if (string.IsNullOrEmpty(user))
            {
                return;
            }

            var password = await MessageBox.ShowMessageWithInput("Instagram", "Password", new IxmeRenMessageBoxButton("Sign in"));
            // A cancelled password box is sent as an empty string. Any non-empty error text is
            // thrown, and the share command shows it.
            var error = await InstagramClient.Login(user, password ?? string.Empty);
            if (!string.IsNullOrEmpty(error))
            {
                throw new InvalidOperationException(error);
            }
        }

        var uploaded = await InstagramClient.UploadHistory(new ImageInstagram { Url = item.ImageUrl });
        // Not awaited, so ShareAsync completes without waiting for the message to be dismissed.
        _ = MessageBox.ShowMessage(CommandsTexts.GetTracksUploadedMessage(uploaded));
    }
}
