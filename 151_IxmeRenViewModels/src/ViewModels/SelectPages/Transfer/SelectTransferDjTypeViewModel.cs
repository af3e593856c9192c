using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks how a DJ program's library file is written (its items: Transfer, next to what the
/// file holds, or Merge, replacing it); Description and IconClass tell the DJ program written to.
/// </summary>
public class SelectTransferDjTypeViewModel : SelectPageViewModelBase<DjTransferType>
{
    public string Description { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;
}
