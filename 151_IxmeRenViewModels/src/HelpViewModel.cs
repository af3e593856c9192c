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
        OpenHelpCommand = ReactiveCommand.Create(() => OpenUrl(HelpUrl));
    }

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
