using IxmeRen.ViewModels.Enum;
using ReactiveUI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The transfer settings: the lowest grade of match a transfer takes and its automatic retries.
/// </summary>
public class TransferSettingsTab : SettingsTab
{
    private SearchResultFilterCategory _selectedSearchResultFilterCategory = SearchResultFilterCategory.Normal;

    public IReadOnlyList<SearchResultFilterCategory> AvailableSearchResultFilterCategories { get; } = System.Enum.GetValues<SearchResultFilterCategory>();

    public SearchResultFilterCategory SelectedSearchResultFilterCategory
    {
        get => _selectedSearchResultFilterCategory;
        set => this.RaiseAndSetIfChanged(ref _selectedSearchResultFilterCategory, value);
    }

    public ObservableCollection<AutoRetryAction> AutoRetryActions { get; } = new();

}
