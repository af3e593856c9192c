using System.Collections.ObjectModel;
using IxmeRen.Abstractions.Collections.Interfaces;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The items of one side of a new automatic sync as its selection page lists them, and how the list is sorted
/// (filling it belongs to the auto-sync job).
/// </summary>
public class AutoSyncItemsList : ViewModels.ViewModelBase
{
    public ObservableCollection<IxmeRenModelBase> Items { get; } = new();

    public ISortingContext SortingContext { get; set; }
}
