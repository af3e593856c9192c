using System.Reactive;
using IxmeRen.Abstractions.Extensions;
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
    }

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
