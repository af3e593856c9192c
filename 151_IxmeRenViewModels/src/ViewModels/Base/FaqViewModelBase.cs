/*
 * Keeps a fixed list of FAQ questions and shows in FaqItems the ones that match a search text. It
 * tracks a selected question, which the next and previous commands move through with wrap-around.
 * Changing the search filters again and drops a selection that is no longer shown. Opening a
 * question, whether clicked or selected, navigates to its help page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using IxmeRen.Abstractions.Localization;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A list of questions that the user searches and steps through; opening one shows the page that answers it.
/// </summary>
public class FaqViewModelBase : ViewModelBase
{
    private readonly List<FaqItemViewModel> _allItems;
    private string _searchText = string.Empty;
    private FaqItemViewModel _selectedFaqItem;

    public FaqViewModelBase(IEnumerable<FaqItemViewModel> items)
    {
        // A copied snapshot: filtering only ever changes FaqItems, never this list.
        _allItems = items.ToList();
        // With the search still empty, this fills FaqItems with every question before any command
        // can run.
        Filter();
        OpenFaqItemCommand = ReactiveCommand.Create<FaqItemViewModel>(Open);
        OpenSelectedCommand = ReactiveCommand.Create(() => Open(SelectedFaqItem));
        SelectNextCommand = ReactiveCommand.Create(() => Move(1));
        SelectPreviousCommand = ReactiveCommand.Create(() => Move(-1));
    }

    public ObservableCollection<FaqItemViewModel> FaqItems { get; } = new();

    /// <summary>
    /// The help pages' strings, which their reflection bindings read from the data context.
    /// </summary>
    public LocalizationGroup Localization => LocalizationProvider.Localization.Localization;

    public string SearchText
    {
        get => _searchText;
        set
        {
            // Null is stored as empty, and filtering runs again only when the stored text actually
            // changed.
            if (SetProperty(ref _searchText, value ?? string.Empty))
            {
                Filter();
            }
        }
    }

    public FaqItemViewModel SelectedFaqItem
    {
        get => _selectedFaqItem;
        set => SetProperty(ref _selectedFaqItem, value);
    }

    public ReactiveCommand<FaqItemViewModel, Unit> OpenFaqItemCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenSelectedCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectNextCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectPreviousCommand { get; }

    /// <summary>
    /// Tolerates null, so OpenSelected with nothing selected does nothing.
    /// </summary>
    private static void Open(FaqItemViewModel item) => item?.Open();

    private void Move(int step)
    {
        if (FaqItems.Count == 0)
        {
            return;
        }

        var index = SelectedFaqItem == null ? -1 : FaqItems.IndexOf(SelectedFaqItem);
        var next = index + step;
        // Wraps in both directions: with three items, stepping back from index 0 gives ((-1 % 3) +
        // 3) % 3 = 2, and stepping forward from index 2 gives 0. With no selection, Next starts at
        // the first item.
        SelectedFaqItem = FaqItems[(next % FaqItems.Count + FaqItems.Count) % FaqItems.Count];
    }

    private void Filter()
    {
        FaqItems.Clear();
        // A search of only whitespace shows everything. Otherwise the trimmed text must appear
        // anywhere in the question, ignoring case, so " sync " matches "Auto SYNC?".
        foreach (var item in _allItems.Where(x => string.IsNullOrWhiteSpace(SearchText)
                     || x.Question.Contains(SearchText.Trim(), System.StringComparison.OrdinalIgnoreCase)))
        {
            FaqItems.Add(item);
        }

        // Keeps the selection pointing into FaqItems, so Move only looks up items that are still
        // listed.
        if (SelectedFaqItem != null && !FaqItems.Contains(SelectedFaqItem))
        {
            SelectedFaqItem = null;
        }
    }
}
