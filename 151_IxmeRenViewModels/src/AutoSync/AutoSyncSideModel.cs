using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// One side of a new automatic sync: the service (filtered by name), its account and the item picked.
/// </summary>
public class AutoSyncSideModel : ViewModels.ViewModelBase
{
    private string _servicesFilterText = string.Empty;
    private string _itemsFilterText = string.Empty;
    private SectionViewModelBase _selectedService;
    private IxmeRenModelBase _selectedSourceItem;
    private IxmeRenModelBase _selectedDestinationItem;
    private IxmeRenAccountModel _selectedAccount;

    public AutoSyncSideModel()
    {
        Services.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(FilteredServices));
        SelectAccountCommand = ReactiveCommand.Create<IxmeRenAccountModel>(account => SelectedAccount = account);
    }

    public ObservableCollection<SectionViewModelBase> Services { get; } = new();

    public string ServicesFilterText
    {
        get => _servicesFilterText;
        set
        {
            this.RaiseAndSetIfChanged(ref _servicesFilterText, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(FilteredServices));
        }
    }

    public string ItemsFilterText
    {
        get => _itemsFilterText;
        set => this.RaiseAndSetIfChanged(ref _itemsFilterText, value);
    }

    public SectionViewModelBase SelectedService
    {
        get => _selectedService;
        set => this.RaiseAndSetIfChanged(ref _selectedService, value);
    }

    public IxmeRenModelBase SelectedSourceItem
    {
        get => _selectedSourceItem;
        set => this.RaiseAndSetIfChanged(ref _selectedSourceItem, value);
    }

    public IxmeRenModelBase SelectedDestinationItem
    {
        get => _selectedDestinationItem;
        set => this.RaiseAndSetIfChanged(ref _selectedDestinationItem, value);
    }

    public ObservableCollection<IxmeRenAccountModel> ServiceAccounts { get; } = new();

    public IxmeRenAccountModel SelectedAccount
    {
        get => _selectedAccount;
        set => this.RaiseAndSetIfChanged(ref _selectedAccount, value);
    }

    public ReactiveCommand<IxmeRenAccountModel, Unit> SelectAccountCommand { get; }

    public System.Collections.Generic.IReadOnlyList<SectionViewModelBase> FilteredServices => Services.Where(x => string.IsNullOrWhiteSpace(ServicesFilterText) || x.Name.Contains(ServicesFilterText.Trim(), System.StringComparison.OrdinalIgnoreCase)).ToList();
}
