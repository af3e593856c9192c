using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A page that lists sections in groups for the user to pick one (the start page, the transfer
/// destination page, the smart playlist page); the search text narrows the sections by name.
/// </summary>
public abstract class StartViewModelBase : ViewModelBase
{
    private readonly List<ServicesGroup> _allGroups = new();
    private string _searchText = string.Empty;

    protected StartViewModelBase()
    {
        SelectServiceCommand = ReactiveCommand.CreateFromTask<SectionViewModelBase>(SelectServiceAsync);
    }

    public ObservableCollection<ServicesGroup> ServicesGroups { get; } = new();

    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value ?? string.Empty))
            {
                ApplySearch();
            }
        }
    }

    public ReactiveCommand<SectionViewModelBase, Unit> SelectServiceCommand { get; }

    /// <summary>
    /// Replaces the page's groups.
    /// </summary>
    public void SetGroups(IEnumerable<ServicesGroup> groups)
    {
        _allGroups.Clear();
        _allGroups.AddRange(groups);
        ApplySearch();
    }

    /// <summary>
    /// What picking a section does on this page.
    /// </summary>
    protected abstract Task SelectServiceAsync(SectionViewModelBase section);

    private void ApplySearch()
    {
        ServicesGroups.Clear();
        foreach (var group in _allGroups)
        {
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                ServicesGroups.Add(group);
                continue;
            }

            var services = group.Services
                .Where(x => x.Name.Contains(SearchText.Trim(), System.StringComparison.OrdinalIgnoreCase))
                .ToList();
            if (services.Count > 0)
            {
                ServicesGroups.Add(new ServicesGroup(group.Title, services, group.StyleKey));
            }
        }
    }
}
