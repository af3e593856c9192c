using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The notice shown before searching Amazon Music: search anonymously or sign in (logic: transfer issue).
/// </summary>
public class AmazonSearchNotificationViewModel : ViewModelBase
{
    public AmazonSearchNotificationViewModel()
    {
        AnonymousSearchClick = ReactiveCommand.Create(() => { });
        ClickExecute = ReactiveCommand.Create(() => { });
    }

    public ReactiveCommand<Unit, Unit> AnonymousSearchClick { get; }

    public ReactiveCommand<Unit, Unit> ClickExecute { get; }

}
