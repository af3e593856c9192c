using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using Avalonia;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Settings;

/// <summary>
/// The settings page: its tabs and the one shown, and its commands: reading the settings again, saving them,
/// setting them to their defaults, loading them from a file and opening the settings tester (the settings
/// view model does each).
/// </summary>
public class SettingsPageViewModel : ViewModelBase
{
    private SettingsTabViewModel _selectedTab;
    private bool _isSettingsTesterVisible;

    public SettingsPageViewModel()
    {
        // The page's AttachedToVisualTree trigger hands in its event's arguments.
        OnAttachedCommand = ReactiveCommand.Create<VisualTreeAttachmentEventArgs>(_ =>
        {
            if (SelectedTab == null && Tabs.Count > 0)
            {
                SelectedTab = Tabs[0];
            }
        });
        OpenSettingsTesterPage = ReactiveCommand.CreateFromTask(async () =>
        {
            await RunSettingsTesterAsync();
            Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("SettingsTesterPage");
        });
        // The tester's result row opens the test track compared with every track found.
        OpenSettingsTesterTrackPage = ReactiveCommand.Create(() =>
            Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("SettingsTesterTrackPage"));
        RefreshSettingsCommand = ReactiveCommand.CreateFromTask<VisualTreeAttachmentEventArgs>(_ => RefreshSettingsAsync());
        SaveSettingsCommand = ReactiveCommand.CreateFromTask(SaveSettingsAsync);
        SetAllSettingsToDefault = ReactiveCommand.CreateFromTask(SetDefaultSettingsAsync);
        LoadSettingsManualy = ReactiveCommand.CreateFromTask(LoadSettingsFromFileAsync);
    }

    public string Title { get; set; } = string.Empty;

    public ObservableCollection<SettingsTabViewModel> Tabs { get; } = new();

    public SettingsTabViewModel SelectedTab
    {
        get => _selectedTab;
        set => SetProperty(ref _selectedTab, value);
    }

    public bool IsSettingsTesterVisible
    {
        get => _isSettingsTesterVisible;
        set => SetProperty(ref _isSettingsTesterVisible, value);
    }

    public ReactiveCommand<VisualTreeAttachmentEventArgs, Unit> OnAttachedCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenSettingsTesterPage { get; }
    public ReactiveCommand<Unit, Unit> OpenSettingsTesterTrackPage { get; }
    public ReactiveCommand<VisualTreeAttachmentEventArgs, Unit> RefreshSettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveSettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> SetAllSettingsToDefault { get; }
    public ReactiveCommand<Unit, Unit> LoadSettingsManualy { get; }

    protected virtual Task RefreshSettingsAsync() => Task.CompletedTask;
    protected virtual Task SaveSettingsAsync() => Task.CompletedTask;
    protected virtual Task SetDefaultSettingsAsync() => Task.CompletedTask;
    protected virtual Task LoadSettingsFromFileAsync() => Task.CompletedTask;
    protected virtual Task RunSettingsTesterAsync() => Task.CompletedTask;
}
