using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The page where the user picks the destination of a transfer; what the transfer does with it
/// belongs to the transfer job.
/// </summary>
public class TransferToViewModel : StartViewModelBase
{
    private SectionViewModelBase _destination;

    public SectionViewModelBase Destination
    {
        get => _destination;
        private set => SetProperty(ref _destination, value);
    }

    protected override Task SelectServiceAsync(SectionViewModelBase section)
    {
        Destination = section;
        return Task.CompletedTask;
    }
}
