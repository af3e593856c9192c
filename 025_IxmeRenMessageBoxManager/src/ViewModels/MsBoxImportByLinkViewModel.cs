using System;
using System.Reactive;
using ReactiveUI;
using IxmeRen.MessageBoxManager.Base;
using IxmeRen.MessageBoxManager.ViewModels.Base;

namespace IxmeRen.MessageBoxManager.ViewModels;

/// <summary>
/// Asks for the link of something to import from a service, showing the service's page (Url) to copy it from.
/// Import closes the window with the link as the result; Cancel closes it with an empty result.
/// </summary>
public class MsBoxImportByLinkViewModel : MsBoxViewModelBase, IResult<string>
{
    private string _link = string.Empty;

    public static event Action WindowCloseAction;

    public MsBoxImportByLinkViewModel(string messageBoxTitle, string serviceTitle, string url)
    {
        ContentTitle = messageBoxTitle;
        ServiceTitle = serviceTitle;
        Url = url;

        ImportCommand = ReactiveCommand.Create(CloseWindow);
        CancelCommand = ReactiveCommand.Create(() =>
        {
            Link = string.Empty;
            CloseWindow();
        });
    }

    public string ServiceTitle { get; }

    public string Url { get; }

    public string Description => $"Paste the link from {ServiceTitle}:";

    public string Link
    {
        get => _link;
        set => this.RaiseAndSetIfChanged(ref _link, value);
    }

    public ReactiveCommand<Unit, Unit> ImportCommand { get; }
    public ReactiveCommand<Unit, Unit> CancelCommand { get; }

    public string GetResult() => Link?.Trim() ?? string.Empty;

    protected override void CloseWindow()
    {
        var close = WindowCloseAction;
        WindowCloseAction = null;
        close?.Invoke();
    }
}
