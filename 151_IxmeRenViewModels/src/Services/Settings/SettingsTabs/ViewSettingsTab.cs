using IxmeRen.ViewModels.Enum;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How the program looks: the page it opens on.
/// </summary>
public class ViewSettingsTab : SettingsTab
{
    private InitialPageKey _selectedInitialPage;

    public IReadOnlyList<InitialPageKey> SelectableInitialPages { get; } = System.Enum.GetValues<InitialPageKey>();

    public InitialPageKey SelectedInitialPage
    {
        get => _selectedInitialPage;
        set => this.RaiseAndSetIfChanged(ref _selectedInitialPage, value);
    }

}
