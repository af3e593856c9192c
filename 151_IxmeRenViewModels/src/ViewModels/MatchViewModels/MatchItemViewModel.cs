using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// One playlist (or other item) on the match page, with the values that sum up its matches: how many tracks of
/// each grade, and how many were not found.
/// </summary>
public class MatchItemViewModel : ViewModelBase
{
    public MatchItemViewModel(string name)
    {
        Name = name;
    }

    public MatchItemViewModel(TransferJobItem item) : this(item.Title)
    {
        Item = item;
        Refresh();
    }

    public string Name { get; }

    /// <summary>
    /// The transfer's item that the values sum up.
    /// </summary>
    public TransferJobItem Item { get; }

    public ObservableCollection<MatchValueViewModel> Values { get; } = new();

    public override string ToString() => Name;

    /// <summary>
    /// Counts the item's matches again (the ones taken out of the match are left out).
    /// </summary>
    public void Refresh()
    {
        Values.Clear();
        var results = Item.Results.Where(x => !x.IsRemoved && !x.IsIgnored).ToList();
        foreach (var grade in System.Enum.GetValues<SearchResultGradeCategory>())
        {
            var count = results.Count(x => x.IsFound && x.GlobalCategory == grade);
            Values.Add(new MatchValueViewModel($"{LocalizationProvider.CurrentLocalization[grade.ToString()]}: {count}", grade.ToString()));
        }

        Values.Add(new MatchValueViewModel($"{LocalizationProvider.Localization.NotFound}: {results.Count(x => !x.IsFound)}",
            nameof(MatchSearchStatus.NotFound)));
    }
}
