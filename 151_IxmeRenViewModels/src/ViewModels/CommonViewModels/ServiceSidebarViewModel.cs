using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The side bar of a service's page: the services the user opened, to switch to, and the one shown.
/// </summary>
public class ServiceSidebarViewModel : ViewModelBase
{
    private SectionViewModelBase _currentInstance;
    private bool _isServiceListEnabled = true;

    public ServiceSidebarViewModel()
    {
        NavigateToServicePage = ReactiveCommand.CreateFromTask<SectionViewModelBase>(section =>
            GlobalContainer.MainVm?.OpenSectionAsync(section) ?? System.Threading.Tasks.Task.CompletedTask);
        NavigateHome = ReactiveCommand.Create<int>(_ =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateToStartPage());
    }

    public ObservableCollection<SectionViewModelBase> Services { get; } = new();

    public SectionViewModelBase CurrentInstance
    {
        get => _currentInstance;
        set => SetProperty(ref _currentInstance, value);
    }

    public bool IsServiceListEnabled
    {
        get => _isServiceListEnabled;
        set => SetProperty(ref _isServiceListEnabled, value);
    }

    /// <summary>
    /// The place of the side bar's list (the services are listed in the order given).
    /// </summary>
    public int Order { get; set; }

    public ReactiveCommand<SectionViewModelBase, Unit> NavigateToServicePage { get; }

    public ReactiveCommand<int, Unit> NavigateHome { get; }
}
