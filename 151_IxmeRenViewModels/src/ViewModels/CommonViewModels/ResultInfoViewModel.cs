using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The state of the transfer result (in progress, done, failed), which the result page shows
/// through the style class <see cref="StateClass"/>.
/// </summary>
public class ResultInfoViewModel : ViewModelBase
{
    private string _stateClass;

    public string StateClass
    {
        get => _stateClass;
        set => this.RaiseAndSetIfChanged(ref _stateClass, value);
    }
}
