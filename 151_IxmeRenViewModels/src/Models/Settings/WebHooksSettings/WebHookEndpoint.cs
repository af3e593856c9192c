using System;
using System.Reactive;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.Settings.WebHooksSettings;

/// <summary>
/// An address that a web hook posts to; the user edits it and confirms it (it must be an http or
/// https address).
/// </summary>
public class WebHookEndpoint : ReactiveObject
{
    public WebHookEndpoint(string url = null)
    {
        EditWithConfirmationViewModel = new EditWithConfirmationViewModel(url, Validate);
        ConfirmCommand = EditWithConfirmationViewModel.ConfirmCommand;
        DeclineCommand = EditWithConfirmationViewModel.DeclineCommand;
    }

    public string Url => EditWithConfirmationViewModel.Text;

    public EditWithConfirmationViewModel EditWithConfirmationViewModel { get; }

    public ReactiveCommand<Unit, Unit> ConfirmCommand { get; }

    public ReactiveCommand<Unit, Unit> DeclineCommand { get; }

    private static string Validate(string url)
    {
        return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            ? null
            : "Enter an http or https address.";
    }
}
