using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.Abstractions;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.TransferHistory;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The transfer history page: past transfers (kept in a file, read at the start when the settings turn the
/// recent transfers' loading on, and kept for a day when they ask so), the commands of each row's drop-down (view
/// its result, retry its missed songs, its details), its template and printing.
/// </summary>
public class ResultHistoryViewModel : ViewModelBase
{
    private readonly List<ResultHistoryEntry> _entries = new();
    private ResultHistoryItem _selectedResultHistoryItem;
    private string _path;
    private bool _isLoaded;
    private bool _onlyLastDay;

    public ResultHistoryViewModel()
    {
        var viewResults = ReactiveCommand.Create<ResultHistoryItem>(ViewResult);
        NavigateToDetails = viewResults;
        CommandViewModels.Add(new TransferHistoryDropdownCommand(Constants.Commands.ViewTransferResults, viewResults));
        CommandViewModels.Add(new TransferHistoryDropdownCommand(Constants.Commands.RetryTransferForMissedSongs,
            ReactiveCommand.CreateFromTask<ResultHistoryItem>(item =>
                item?.Entry != null && Retry != null ? Retry(item.Entry) : Task.CompletedTask)));
        CommandViewModels.Add(new TransferHistoryDropdownCommand(Constants.Commands.ViewDetails,
            ReactiveCommand.CreateFromTask<ResultHistoryItem>(item => item?.Entry == null
                ? Task.CompletedTask
                : MessageBox.ShowMessage(DetailsOf(item.Entry)))));
        SaveTemplate = ReactiveCommand.CreateFromTask(() => Result?.OpenTemplateAsync(Selected()) ?? Task.CompletedTask);
        ShowPrint = ReactiveCommand.Create(() => SelectPrinterVm.Open(Selected()));
    }

    public ObservableCollection<ResultHistoryItem> ResultHistoryItems { get; } = new();

    public ResultHistoryItem SelectedResultHistoryItem
    {
        get => _selectedResultHistoryItem;
        set => SetProperty(ref _selectedResultHistoryItem, value);
    }

    public ObservableCollection<TransferHistoryDropdownCommand> CommandViewModels { get; } = new();

    public SelectPrinterViewModel SelectPrinterVm { get; } = new();

    /// <summary>
    /// The result page that shows a row's result.
    /// </summary>
    public ResultViewModel Result { get; set; }

    /// <summary>
    /// Transfers again the missed songs of a past transfer (the transfer's).
    /// </summary>
    public Func<ResultHistoryEntry, Task> Retry { get; set; }

    /// <summary>
    /// Takes the <see cref="ResultHistoryItem"/> whose details to open.
    /// </summary>
    public ICommand NavigateToDetails { get; set; }

    public ICommand SaveTemplate { get; set; }

    public ICommand ShowPrint { get; set; }

    /// <summary>
    /// Reads the history's file (when load is true; else the first transfer does); onlyLastDay keeps the
    /// transfers of the last 24 hours.
    /// </summary>
    public void Load(string path, bool load, bool onlyLastDay)
    {
        _path = path;
        _onlyLastDay = onlyLastDay;
        _entries.Clear();
        _isLoaded = false;
        if (load)
        {
            EnsureLoaded();
        }

        ShowRows();
    }

    /// <summary>
    /// Keeps a transfer's items, newest first.
    /// </summary>
    public void Add(IEnumerable<ResultHistoryEntry> entries)
    {
        EnsureLoaded();
        _entries.InsertRange(0, entries);
        if (_path != null)
        {
            DataReadWriter.Save(_path, _entries);
        }

        ShowRows();
    }

    private void EnsureLoaded()
    {
        if (_isLoaded || _path == null)
        {
            return;
        }

        _isLoaded = true;
        try
        {
            _entries.AddRange(File.Exists(_path) ? DataReadWriter.Load<List<ResultHistoryEntry>>(_path) ?? new() : new());
        }
        catch (Newtonsoft.Json.JsonException)
        {
            // A history that can't be read starts anew.
        }

        if (_onlyLastDay)
        {
            _entries.RemoveAll(x => x.Date < DateTime.UtcNow.AddHours(-24));
        }
    }

    private void ShowRows()
    {
        ResultHistoryItems.Clear();
        foreach (var entry in _entries)
        {
            ResultHistoryItems.Add(new ResultHistoryItem(entry));
        }
    }

    /// <summary>
    /// The selected row's transfer, else every one.
    /// </summary>
    private IReadOnlyList<ResultHistoryEntry> Selected() =>
        SelectedResultHistoryItem?.Entry is { } entry ? new[] { entry } : _entries.ToList();

    private void ViewResult(ResultHistoryItem item)
    {
        if (item?.Entry == null || Result == null)
        {
            return;
        }

        Result.Show(new[] { item.Entry });
        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("ResultPage");
    }

    private static string DetailsOf(ResultHistoryEntry entry) => string.Join(Environment.NewLine,
        $"{entry.Name}: {entry.Source} → {entry.Destination} ({entry.TargetName})",
        entry.Date.ToLocalTime().ToString("g"),
        $"{ResultHistoryConstants.Found}: {entry.Found.Count}",
        $"{ResultHistoryConstants.NotFound}: {entry.NotFound.Count}",
        $"{ResultHistoryConstants.Ignored}: {entry.Ignored.Count}",
        $"{Constants.Commands.Completed}: {entry.Found.Count}/{entry.Found.Count + entry.NotFound.Count + entry.Failed.Count + entry.Ignored.Count}");
}
