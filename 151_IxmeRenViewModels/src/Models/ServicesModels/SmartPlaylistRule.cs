using System.Collections.Generic;
using System.Linq;
using IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// One row of the smart playlist window: the kinds of filter to choose from and the chosen one,
/// whose mode and value the row edits.
/// </summary>
public class SmartPlaylistRule : ReactiveObject
{
    private FilterBuilderBase _selectedFilterBuilder;

    public SmartPlaylistRule(IEnumerable<FilterBuilderBase> filters)
    {
        Filters = filters.ToList();
        _selectedFilterBuilder = Filters.FirstOrDefault();
    }

    public IReadOnlyList<FilterBuilderBase> Filters { get; }

    public FilterBuilderBase SelectedFilterBuilder
    {
        get => _selectedFilterBuilder;
        set
        {
            this.RaiseAndSetIfChanged(ref _selectedFilterBuilder, value);
            this.RaisePropertyChanged(nameof(SelectedService));
        }
    }

    /// <summary>
    /// The row's editor reads the chosen filter under this name.
    /// </summary>
    public FilterBuilderBase SelectedService => SelectedFilterBuilder;
}
