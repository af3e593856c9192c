using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Commands;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// A command of a section's tab: it works on what its parameter names (an item of a menu, a track of the open
/// item) or, run from the tab's bar, on what is ticked in the tab (the open item's tracks while one is open),
/// through the section's client. A failure shows its message; work shows the tab's progress text, then the
/// command's message, and the section's tabs are read again.
/// </summary>
public abstract class SectionCommand : CommandViewModelBase
{
    protected SectionCommand(string name, SectionViewModelBase section, MediaItemsTabViewModel tab) : base(name)
    {
        Section = section;
        Tab = tab;
    }

    public SectionViewModelBase Section { get; }

    public MediaItemsTabViewModel Tab { get; }

    /// <summary>
    /// True while the tab shows an item's tracks (a tab of tracks always does).
    /// </summary>
    protected bool IsItemOpen => Tab.SelectedPlaylist != null;

    public override async Task ExecuteAsync(object parameter)
    {
        try
        {
            await RunAsync(parameter is TabViewModels.Base.TabViewModelBase ? null : parameter);
        }
        catch (Exception exception)
        {
            Tab.IsLoading = false;
            _ = MessageBox.ShowError(exception.Message);
        }
    }

    /// <summary>
    /// What the command does; the parameter is null when it runs from the tab's bar.
    /// </summary>
    protected abstract Task RunAsync(object parameter);

    /// <summary>
    /// The items the command works on, with their tracks: the parameter's, else the ticked ones (the open item's
    /// ticked tracks as one item).
    /// </summary>
    protected async Task<IReadOnlyList<IxmeRenWithTracksBase>> ItemsAsync(object parameter)
    {
        switch (parameter)
        {
            case IxmeRenWithTracksBase item:
                await Tab.LoadItemTracksAsync(item);
                return new[] { item };
            case IxmeRenTrack track:
                return new IxmeRenWithTracksBase[] { new[] { track }.ToIxmeRenPlaylist(track.Title) };
            default:
                return await Tab.GetSelectedItemsAsync();
        }
    }

    protected async Task<IReadOnlyList<IxmeRenTrack>> TracksAsync(object parameter) =>
        (await ItemsAsync(parameter)).SelectMany(x => x.AllTracks).ToList();

    /// <summary>
    /// The section's playlists the command changes: the parameter's, else the open one, else the ticked ones.
    /// </summary>
    protected async Task<IReadOnlyList<IxmeRenPlayList>> PlaylistsAsync(object parameter)
    {
        if (parameter is IxmeRenTrack && Tab.SelectedPlaylist is IxmeRenPlayList holder)
        {
            return new[] { holder };
        }

        var playlists = parameter is IxmeRenPlayList playlist ? new List<IxmeRenPlayList> { playlist }
            : IsItemOpen ? new[] { Tab.SelectedPlaylist }.OfType<IxmeRenPlayList>().ToList()
            : Tab.MediaItems.OfType<IxmeRenPlayList>().Where(x => x.IsSelected).ToList();
        foreach (var item in playlists)
        {
            await Tab.LoadItemTracksAsync(item);
        }

        return playlists.Count > 0
            ? playlists
            : throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenPlayList>());
    }

    /// <summary>
    /// The one playlist of <see cref="PlaylistsAsync"/> (sort, split, ...).
    /// </summary>
    protected async Task<IxmeRenPlayList> PlaylistAsync(object parameter)
    {
        var playlists = await PlaylistsAsync(parameter);
        return playlists.Count == 1
            ? playlists[0]
            : throw new InvalidOperationException(CommandsTexts.GetSelectOnlyOneItemMessage<IxmeRenPlayList>());
    }

    /// <summary>
    /// The open item's ticked tracks, else the parameter's track.
    /// </summary>
    protected IReadOnlyList<IxmeRenTrack> TickedTracks(object parameter) => parameter is IxmeRenTrack track
        ? new[] { track }
        : Tab.Tracks.Where(x => x.IsSelected).ToList();

    /// <summary>
    /// Runs the work with the tab's progress text; then the section's tabs are read again (the open item is
    /// closed) and the work's message shows.
    /// </summary>
    protected async Task WorkAsync(string progress, Func<CancellationToken, Task<string>> work, bool reload = true)
    {
        Tab.LoadingText = progress;
        Tab.IsLoading = true;
        string message;
        try
        {
            message = await work(CancellationToken.None);
        }
        finally
        {
            Tab.IsLoading = false;
        }

        if (reload)
        {
            await ReloadAsync();
        }

        if (!string.IsNullOrEmpty(message))
        {
            _ = MessageBox.ShowMessage(message);
        }
    }

    /// <summary>
    /// Reads the section's tabs again; an item that was open is opened again as read, or closed where it is gone.
    /// </summary>
    protected async Task ReloadAsync()
    {
        var open = Tab.Kind != MediaItemKind.Tracks ? Tab.SelectedPlaylist : null;
        await Section.ReloadTabsAsync();
        if (open == null)
        {
            return;
        }

        var item = Tab.MediaItems.OfType<IxmeRenWithTracksBase>().FirstOrDefault(x => x.Id == open.Id)
                   ?? Tab.MediaItems.OfType<IxmeRenWithTracksBase>().FirstOrDefault(x => x.Title == open.Title);
        if (item == null)
        {
            Tab.BackCommand?.Execute().Subscribe();
            return;
        }

        await Tab.LoadItemTracksAsync(item);
        Tab.SelectedPlaylist = item;
    }

    /// <summary>
    /// A command of a dialog that runs the action; its failure shows as the command's do.
    /// </summary>
    protected ReactiveCommand<Unit, Unit> DialogCommand(Func<Task> action) => ReactiveCommand.CreateFromTask(async () =>
    {
        try
        {
            await action();
        }
        catch (Exception exception)
        {
            Tab.IsLoading = false;
            _ = MessageBox.ShowError(exception.Message);
        }
    });

    /// <summary>
    /// Opens a command's dialog by its navigation key; its cancel closes it.
    /// </summary>
    public static Task OpenDialogAsync(string key, CommandDialogViewModelBase dialog)
    {
        dialog.CancelCommand ??= ReactiveCommand.Create(() => { });
        return GlobalContainer.NavigationContainer?.MainPage?.CommonNavigation.OpenWindowAsync(key, dialog)
               ?? Task.CompletedTask;
    }

    /// <summary>
    /// Asks in the confirmation window "{message} {items} {FromServiceMessage}" and runs the action once the user
    /// confirms.
    /// </summary>
    protected Task ConfirmAsync<T>(string title, string message, List<T> items, Func<Task> confirmed)
        where T : IxmeRenModelBase
    {
        var dialog = new ConfirmViewModel
        {
            Title = title,
            Message = message,
            SelectedText = CommandsTexts.GetTargetItemMessage(items),
            MessageSuffix = CommandsTexts.FromServiceMessage,
            ConfirmCommand = DialogCommand(confirmed)
        };
        return OpenDialogAsync("Confirm", dialog);
    }
}
