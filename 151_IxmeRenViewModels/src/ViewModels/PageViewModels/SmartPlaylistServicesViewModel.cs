using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The page where the user picks the service to make a smart playlist in; the smart playlist
/// command's dialog opens for it.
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
        // A section that needs a sign-in shows it first, as where it is opened.
        return section is { RequiresSignIn: true }
            ? GlobalContainer.MainVm?.OpenSectionAsync(section) ?? Task.CompletedTask
            : CreateSmartPlaylistSectionCommand.OpenAsync(section);
    }
}
