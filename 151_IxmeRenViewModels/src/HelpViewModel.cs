using System.Reactive;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels;

/// <summary>
/// What help pages bind to: commands that open a help link in the browser.
/// </summary>
public class HelpViewModel : ViewModelBase
{
    public HelpViewModel()
    {
        OpenUrlCommand = ReactiveCommand.Create<string>(OpenUrl);
        OpenLinkCommand = OpenUrlCommand;
        OpenHelpCommand = ReactiveCommand.Create(() =>
        {
            if (string.IsNullOrEmpty(HelpPageKey))
            {
                OpenUrl(HelpUrl);
            }
            else
            {
                GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(HelpPageKey);
            }
        });
    }

    /// <summary>
    /// The program's own help page (a navigation key) that OpenHelpCommand opens instead of HelpUrl.
    /// </summary>
    public string HelpPageKey { get; set; }

    /// <summary>
    /// The page that OpenHelpCommand opens: the site's help unless a service names its own.
    /// </summary>
    public string HelpUrl { get; set; } = IxmeRenConfig.HelpPage;

    public ReactiveCommand<Unit, Unit> OpenHelpCommand { get; }

    public ReactiveCommand<string, Unit> OpenUrlCommand { get; }

    public ReactiveCommand<string, Unit> OpenLinkCommand { get; }

    protected static void OpenUrl(string url)
    {
        if (!string.IsNullOrWhiteSpace(url))
        {
            url.OpenUrl();
        }
    }
}
