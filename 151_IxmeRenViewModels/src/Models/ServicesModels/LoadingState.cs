using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// Whether something of a service is being loaded, and what.
/// </summary>
public class LoadingState : ReactiveObject
{
    private bool _isLoading;
    private string _message = string.Empty;

    public bool IsLoading
    {
        get => _isLoading;
        set => this.RaiseAndSetIfChanged(ref _isLoading, value);
    }

    public string Message
    {
        get => _message;
        set => this.RaiseAndSetIfChanged(ref _message, value);
    }

}
