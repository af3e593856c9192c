using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The page where the user picks the service to make a smart playlist in; the smart playlist
/// command takes it from there.
/// </summary>
public class SmartPlaylistServicesViewModel : StartViewModelBase
{
    private SectionViewModelBase _selectedService;

    public SectionViewModelBase SelectedService
    {
        get => _selectedService;
        private set => SetProperty(ref _selectedService, value);
    }

    protected override Task SelectServiceAsync(SectionViewModelBase section)
    {
        SelectedService = section;
        return Task.CompletedTask;
    }
}
