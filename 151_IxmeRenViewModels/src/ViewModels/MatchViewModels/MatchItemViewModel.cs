using System.Collections.ObjectModel;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// One playlist (or other item) on the match page, with the values that sum up its matches.
/// </summary>
public class MatchItemViewModel : ViewModelBase
{
    public MatchItemViewModel(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public ObservableCollection<MatchValueViewModel> Values { get; } = new();
}
