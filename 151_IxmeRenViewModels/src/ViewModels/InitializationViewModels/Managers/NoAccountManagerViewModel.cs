using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

/// <summary>
/// A source that needs no account (files, web pages): its tile and side bar show no user.
/// </summary>
public class NoAccountManagerViewModel : InitializationManagerViewModelBase
{
    public NoAccountManagerViewModel(SectionViewModelBase service) : base(service)
    {
    }
}
