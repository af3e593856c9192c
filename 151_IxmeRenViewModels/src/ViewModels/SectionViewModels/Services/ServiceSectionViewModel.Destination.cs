using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

public abstract partial class ServiceSectionViewModel
{
    /// <summary>
    /// Before a transfer writes to the service: the account it writes to, picked on its page where the service
    /// keeps several; going back stops the transfer.
    /// </summary>
    public override async Task<bool> PrepareDestinationAsync()
    {
        return InitializationManager is not MultiAccountManagerViewModel accounts ||
               await accounts.ChooseTransferAccountAsync() != null;
    }
}
