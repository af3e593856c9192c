/*
 * Builds the share dialog's view model for one item, whose Url is the link. It lists three share
 * actions and offers share, copy and cancel commands. A share first asks the view, through
 * CloseDialog, to close the dialog, then runs the chosen action. Any exception from the action
 * becomes an error box. Copy writes the link to the desktop main window's clipboard.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Controls.ApplicationLifetimes;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.ViewModels.Services.CommandBuilders.ShareActionViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.CommandBuilders;

/// <summary>
/// The share dialog of an item: its link, the places to share it to (Facebook, Twitter, Instagram) and the
/// copy of the link; a share closes the dialog.
/// </summary>
public class ShareCommandViewModel : CommandDialogViewModelBase, IShareCommand
{
    private readonly IxmeRenModelBase _item;

    public ShareCommandViewModel(IxmeRenModelBase item)
    {
        _item = item;
        ShareActions = new ShareActionViewModel[]
        {
            WebShareActionViewModel.Facebook(), WebShareActionViewModel.Twitter(), new InstagramShareActionViewModel()
        };
        // The command parameter is the action that the user picked from ShareActions.
        ShareCommand = ReactiveCommand.CreateFromTask<IShareActionViewModelBase>(ShareAsync);
        CopyCommand = ReactiveCommand.CreateFromTask(CopyAsync);
        CancelCommand = ReactiveCommand.Create(() => { });
    }

    public string Link => _item.Url;

    public IEnumerable<IShareActionViewModelBase> ShareActions { get; }

    ICommand IShareCommand.ShareCommand => ShareCommand;

    public ReactiveCommand<IShareActionViewModelBase, Unit> ShareCommand { get; }

    public ICommand CopyCommand { get; }

    public Interaction<Unit, Unit> CloseDialog { get; } = new();

    private async Task ShareAsync(IShareActionViewModelBase action)
    {
        try
        {
            // Closing comes first, so the dialog is gone before any sign-in prompt or browser page
            // appears.
            await CloseDialog.Handle(Unit.Default);
        }
        catch (UnhandledInteractionException<Unit, Unit>)
        {
            // No dialog is open to close.
        }

        try
        {
            // The cast fits all three actions in ShareActions. Any other implementation of the
            // interface would throw InvalidCastException, which the catch below shows as an error.
            await ((ShareActionViewModel)action).ShareAsync(_item, Link);
        }
        catch (Exception exception)
        {
            // The error box is not awaited, so the command finishes at once.
            _ = MessageBox.ShowError(exception.Message);
        }
    }

    private async Task CopyAsync()
    {
        // A clipboard exists only with a classic desktop lifetime and a main window; otherwise
        // copy does nothing.
        var clipboard = (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)
            ?.MainWindow?.Clipboard;
        if (clipboard != null)
        {
            await clipboard.SetTextAsync(Link);
        }
    }
}
