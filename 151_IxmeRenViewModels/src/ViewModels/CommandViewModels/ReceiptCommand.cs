/*
 * Shows the picked item as a shop receipt. It takes the parameter if it is an item with tracks,
 * else the tab's open item, else the first ticked item. It loads that item's tracks, stores the
 * item as TargetItem and opens the "ReceiptPage" window with this command as its view model. A
 * missing item or any failure shows an error instead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// "Share music picture": the item (the parameter, the open one, or the one ticked) as a shop receipt, which
/// the receipt window saves as a picture.
/// </summary>
public class ReceiptCommand : ReceiptModeCommandVmBase
{
    private readonly MediaItemsTabViewModel _tab;

    public ReceiptCommand(MainViewModel mainViewModel, MediaItemsTabViewModel tab)
        : base(Constants.Commands.ShareItemPicture, mainViewModel)
    {
        _tab = tab;
        // A cancel that does nothing, so the receipt window's cancel has a command to run.
        CancelCommand = ReactiveCommand.Create(() => { });
    }

    public override async Task ExecuteAsync(object parameter)
    {
        var item = parameter as IxmeRenWithTracksBase ?? _tab.SelectedPlaylist
                   ?? _tab.MediaItems.OfType<IxmeRenWithTracksBase>().FirstOrDefault(x => x.IsSelected);
        if (item == null)
        {
            _ = MessageBox.ShowError(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenModelBase>());
            return;
        }

        try
        {
            // Tracks are loaded before TargetItem is set and the window opens, so the receipt has
            // them to show.
            await _tab.LoadItemTracksAsync(item);
            TargetItem = item;
            // If there is no main page, the completed task is awaited, so nothing opens and no
            // error shows.
            await (GlobalContainer.NavigationContainer?.MainPage?.CommonNavigation.OpenWindowAsync("ReceiptPage", this)
                   ?? Task.CompletedTask);
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(exception.Message);
        }
    }
}
