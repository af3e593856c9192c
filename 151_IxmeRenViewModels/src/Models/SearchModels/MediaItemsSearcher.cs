using System;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.SearchModels;

/// <summary>
/// A list of media items that a search box filters by title, with the item the user picked.
/// </summary>
public class MediaItemsSearcher : ReactiveObject
{
    private readonly IReadOnlyList<SelectableIxmeRenModel> _items;
    private string _searchText = string.Empty;
    private SelectableIxmeRenModel _selectedItem;

    public MediaItemsSearcher(IEnumerable<IxmeRenModelBase> items)
    {
        _items = items.Select(x => new SelectableIxmeRenModel(x)).ToList();
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            this.RaiseAndSetIfChanged(ref _searchText, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(FilteredItems));
        }
    }

    /// <summary>
    /// The items whose title holds the search text, ignoring case; all of them for an empty search.
    /// </summary>
    public IEnumerable<SelectableIxmeRenModel> FilteredItems => string.IsNullOrWhiteSpace(SearchText)
        ? _items
        : _items.Where(x => x.Model.Title?.Contains(SearchText.Trim(), StringComparison.OrdinalIgnoreCase) == true).ToList();

    public SelectableIxmeRenModel SelectedItem
    {
        get => _selectedItem;
        set => this.RaiseAndSetIfChanged(ref _selectedItem, value);
    }
}
