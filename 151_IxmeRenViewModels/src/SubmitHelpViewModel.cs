using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels;

/// <summary>
/// The page that leads to the support form (logic: support issue).
/// </summary>
public class SubmitHelpViewModel : ContactSupport.ContactSupportHelpViewModel
{
    public SubmitHelpViewModel()
    {
        OpenSubmitFormCommand = ReactiveCommand.Create(() => { });
    }

    public ReactiveCommand<Unit, Unit> OpenSubmitFormCommand { get; }

}
