using ReactiveUI;
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.SelectPages;

/// <summary>
/// A page where the user picks one item (an account, a server, a speaker, a transfer type) before a job goes on; the job hands in what picking does (Selected).
/// </summary>
public class SelectPageViewModelBase<T> : ViewModelBase
{
    private T _selectedItem;
    private string _title = string.Empty;

    public SelectPageViewModelBase()
    {
        ContinueCommand = ReactiveCommand.Create(() => Selected?.Invoke(SelectedItem));
        NavigateBackCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public ObservableCollection<T> Items { get; } = new();

    public T SelectedItem
    {
        get => _selectedItem;
        set => this.RaiseAndSetIfChanged(ref _selectedItem, value);
    }

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public Action<T> Selected { get; set; }

    /// <summary>
    /// The page's confirm button (the pages that name it so): picks the selected item.
    /// </summary>
    public ReactiveCommand<Unit, Unit> SelectCommand => ContinueCommand;

    public ReactiveCommand<Unit, Unit> ContinueCommand { get; }

    public ReactiveCommand<Unit, Unit> NavigateBackCommand { get; }

    /// <summary>
    /// Opens the page (its navigation key) over the current one and waits for the user: the item confirmed, after
    /// which the page closes, or the default when the user goes back.
    /// </summary>
    public async Task<T> ChooseAsync(string pageKey)
    {
        var choice = new TaskCompletionSource<T>();
        Selected = item =>
        {
            if (choice.TrySetResult(item))
            {
                IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
            }
        };
        using var back = NavigateBackCommand.Subscribe(_ => choice.TrySetResult(default));
        IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(pageKey, this);
        return await choice.Task;
    }
}
