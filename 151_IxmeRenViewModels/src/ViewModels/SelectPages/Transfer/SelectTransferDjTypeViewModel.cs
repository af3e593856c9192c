using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks how a DJ library is transferred.
/// </summary>
public class SelectTransferDjTypeViewModel : SelectPageViewModelBase<IxmeRen.ViewModels.Models.ServicesModels.DjTransferType>
{
    public string Description { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;

}
