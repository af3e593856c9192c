using System.Collections.ObjectModel;
using System.Reactive;
using Avalonia;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Settings;

/// <summary>
/// The settings page: its tabs and the one shown. Reading, saving and resetting the settings
/// belong to the settings job.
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
        OpenSettingsTesterPage = ReactiveCommand.Create(() =>
            Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("SettingsTesterPage"));
        RefreshSettingsCommand = ReactiveCommand.Create<VisualTreeAttachmentEventArgs>(_ => { });
        SaveSettingsCommand = ReactiveCommand.Create(() => { });
        SetAllSettingsToDefault = ReactiveCommand.Create(() => { });
        LoadSettingsManualy = ReactiveCommand.Create(() => { });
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
    public ReactiveCommand<VisualTreeAttachmentEventArgs, Unit> RefreshSettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveSettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> SetAllSettingsToDefault { get; }
    public ReactiveCommand<Unit, Unit> LoadSettingsManualy { get; }
}
