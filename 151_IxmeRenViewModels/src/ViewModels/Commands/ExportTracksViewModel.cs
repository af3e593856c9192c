using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The export-tracks dialog: the tracks of the selected tab's playlist to tick, and the command
/// that exports the ticked ones.
/// </summary>
public class ExportTracksViewModel : CommandDialogViewModelBase
{
    public ExportTracksViewModel(TabViewModelBase currentTab, TabWithTracksViewModelBase selectedTab)
    {
        CurrentTab = currentTab;
        SelectedTab = selectedTab;
    }

    /// <summary>
    /// The tab the command was started from; its select-all hotkey works in the dialog.
    /// </summary>
    public TabViewModelBase CurrentTab { get; }

    public TabWithTracksViewModelBase SelectedTab { get; }

    public ICommand ExportCommand { get; set; }
}
