using System.Windows.Input;
using IxmeRen.ViewModels.Models.VMCommandModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The sort-in-playlist dialog: the playlist's tracks with the chosen order, and the command that
/// sorts them.
/// </summary>
public class SortInPlaylistViewModel : CommandDialogViewModelBase
{
    public SortInPlaylistViewModel(TabViewModelBase tab, SortModel sortModel)
    {
        Tab = tab;
        SortModel = sortModel;
    }

    /// <summary>
    /// The tab the command was started from; its select-all hotkey works in the dialog.
    /// </summary>
    public TabViewModelBase Tab { get; }

    public SortModel SortModel { get; }

    public ICommand SortCommand { get; set; }
}
