using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// Whether a service is busy with a request.
/// </summary>
public class ServiceBusyState : ReactiveObject
{
    private bool _isBusy;

    public bool IsBusy
    {
        get => _isBusy;
        set => this.RaiseAndSetIfChanged(ref _isBusy, value);
    }

}
