using System.Reactive;
using IxmeRen.Abstractions.Extensions;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.ContactSupport;

/// <summary>
/// Opens the address it is given in the browser (the support page's links bind to Command).
/// </summary>
public class NavigateToUrlCommand
{
    public ReactiveCommand<string, Unit> Command { get; } = ReactiveCommand.Create<string>(url =>
    {
        if (!string.IsNullOrWhiteSpace(url))
        {
            url.OpenUrl();
        }
    });
}
