using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.Abstractions.Collections;
using IxmeRen.Abstractions.Collections.Interfaces;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The items of one side of a new automatic sync as its selection page lists them (those whose title holds the
/// side's filter text), and how the list is sorted.
/// </summary>
public class AutoSyncItemsList : ViewModels.ViewModelBase
{
    private List<IxmeRenModelBase> _all = new();
    private string _filterText = string.Empty;

    public AutoSyncItemsList()
    {
        SortingContext = new SortingContext(() => Items);
    }

    public ObservableCollection<IxmeRenModelBase> Items { get; } = new();

    public ISortingContext SortingContext { get; set; }

    public void SetItems(IEnumerable<IxmeRenModelBase> items)
    {
        _all = items?.ToList() ?? new List<IxmeRenModelBase>();
        Filter(_filterText);
    }

    public void Filter(string text)
    {
        _filterText = text?.Trim() ?? string.Empty;
        Items.Clear();
        foreach (var item in _all.Where(x => x.Title?.Contains(_filterText, StringComparison.OrdinalIgnoreCase) ?? false))
        {
            Items.Add(item);
        }
    }
}
