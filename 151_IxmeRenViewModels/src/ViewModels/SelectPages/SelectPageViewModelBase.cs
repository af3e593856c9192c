using ReactiveUI;
using System;
using System.Collections.ObjectModel;
using System.Reactive;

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
        SelectCommand = ReactiveCommand.Create<T>(item => { SelectedItem = item; Selected?.Invoke(item); });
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

    public ReactiveCommand<T, Unit> SelectCommand { get; }

    public ReactiveCommand<Unit, Unit> ContinueCommand { get; }

    public ReactiveCommand<Unit, Unit> NavigateBackCommand { get; }

}
