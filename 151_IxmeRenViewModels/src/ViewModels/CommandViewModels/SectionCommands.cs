/*
 * Builds the commands a section's tab shows from the tab's kind and the section's Can… flags. It
 * fills four lists: the list's bar, an item's menu on the list, the bar of an open item, and a
 * track's menu. Then it subscribes to the tab's SelectedPlaylist and swaps the tab's Commands and
 * DropDownCommands between those lists whenever an item opens or closes. Several command
 * instances, such as addTo, delete and export, are shared by more than one list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;
using CommandNames = IxmeRen.ViewModels.Constants.Commands;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// The commands that a section's tab offers, by the kind of its items and what the section's client can do:
/// the tab's bar and its items' menus on the list, and others while an item is open (its tracks' menus).
/// </summary>
public static class SectionCommands
{
    public static void Offer(SectionViewModelBase section, MediaItemsTabViewModel tab)
    {
        var kind = tab.Kind;
        var isPlaylists = kind == MediaItemKind.Playlists;
        // The tab's own commands are copied before the subscription replaces tab.Commands. Once
        // they are kept in the new lists, a later read of tab.Commands returns those lists
        // instead.
        var own = tab.Commands.ToList();
        var list = new List<CommandViewModelBase>();
        var listMenu = new List<CommandViewModelBase>();
        var open = new List<CommandViewModelBase>();
        var trackMenu = new List<CommandViewModelBase>();

        var create = new CreatePlaylistCommand(section, tab);
        var addTo = new AddToPlaylistCommand(section, tab);
        var export = new ExportCommand(section, tab);
        var exportCsv = new ExportCommand(section, tab, CommandNames.ExportToCsv);
        var share = new ShareItemCommand(section, tab);
        var viewOn = new ViewOnCommand(section, tab);
        // The receipt works through the main view model rather than the section, so it is offered
        // whatever the section's client can do.
        var receipt = new ReceiptCommand(GlobalContainer.MainVm, tab);
        var delete = new DeleteCommand(section, tab);
        var split = new SplitCommand(section, tab);
        var sort = new SortCommand(section, tab);
        var shuffle = new ShuffleCommand(section, tab);
        var duplicate = new DuplicateCommand(section, tab);
        var empty = new EmptyCommand(section, tab);
        var deleteDuplicates = new DeleteDuplicateTracksCommand(section, tab);
        var markAsPlayed = new MarkAsPlayedCommand(section, tab);
        var edit = new EditCommand(section, tab);
        // For example, a Playlists tab follows CanEditPlaylist and an Albums tab follows
        // CanEditAlbum; any other kind gets no edit.
        var canEditItems = isPlaylists ? section.CanEditPlaylist : kind == MediaItemKind.Albums && section.CanEditAlbum;

        // The list's bar: on the ticked items.
        Add(list, section.CanCreatePlaylist, create, new CreateSmartPlaylistSectionCommand(section, tab));
        Add(list, section.CanAddToPlaylist, addTo);
        // Merge is a create-playlist command under another name, offered with duplicate only on
        // playlist tabs.
        Add(list, isPlaylists && section.CanCreatePlaylist, new CreatePlaylistCommand(section, tab, CommandNames.Merge), duplicate);
        Add(list, isPlaylists && section.CanEmptyPlaylist, empty);
        Add(list, isPlaylists && section.CanRemoveTracks, deleteDuplicates);
        Add(list, isPlaylists && section.CanDeletePlaylist, delete);
        Add(list, section.CanMarkAsPlayed, markAsPlayed);
        Add(list, kind != MediaItemKind.Tracks, export);
        Add(list, kind != MediaItemKind.Tracks && section.CanShare, share);

        // An item's menu on the list.
        Add(listMenu, kind != MediaItemKind.Tracks, new OpenCommand(section, tab));
        Add(listMenu, canEditItems, edit);
        Add(listMenu, isPlaylists && section.CanCreatePlaylist, split, duplicate);
        Add(listMenu, isPlaylists && section.CanSetPlaylistTracks, sort, shuffle);
        Add(listMenu, isPlaylists && section.CanEmptyPlaylist, empty);
        Add(listMenu, isPlaylists && section.CanDeletePlaylist, delete);
        Add(listMenu, kind != MediaItemKind.Tracks, export, exportCsv);
        // The receipt is offered only for playlists and albums.
        Add(listMenu, kind is MediaItemKind.Playlists or MediaItemKind.Albums, receipt);
        Add(listMenu, kind != MediaItemKind.Tracks && section.CanShare, share, viewOn);

        // The bar of an open item (and of a tab of tracks): on its ticked tracks.
        Add(open, isPlaylists && section.CanSearch && section.CanAddToPlaylist, new AddNewTrackCommand(section, tab));
        Add(open, section.CanAddToPlaylist, addTo);
        Add(open, section.CanSetPlaylistTracks, new AddToPlaylistCommand(section, tab, CommandNames.ReplaceInPlaylist));
        Add(open, section.CanCreatePlaylist, create);
        Add(open, isPlaylists && section.CanSetPlaylistTracks, sort, shuffle);
        Add(open, isPlaylists && section.CanCreatePlaylist, split);
        Add(open, isPlaylists && section.CanRemoveTracks, deleteDuplicates, delete);
        Add(open, section.CanMarkAsPlayed, markAsPlayed);
        // Export is always on the open bar, even on a tab of tracks.
        Add(open, true, export);
        Add(open, kind != MediaItemKind.Tracks && section.CanShare, share);
        Add(open, kind is MediaItemKind.Playlists or MediaItemKind.Albums, receipt);

        // A track's menu.
        Add(trackMenu, true, new TrackDetailsCommand(section, tab), new TrackLyricsCommand(section, tab));
        Add(trackMenu, section.CanEditTrack, new EditTrackCommand(section, tab));
        Add(trackMenu, section.CanGetRelatedTracks, new RelatedTracksCommand(section, tab));
        Add(trackMenu, section.CanShare, viewOn);
        // A track's delete is offered only on a playlist tab whose client can remove tracks.
        Add(trackMenu, isPlaylists && section.CanRemoveTracks, delete);

        // The tab's own commands (a file's import) and its reload: a tab of tracks shows them with its tracks.
        var reload = new ReloadCommand(section, tab);
        // The tab's own commands come after the built ones, with reload last.
        list.AddRange(own.Append(reload));
        // The condition does not depend on the command, so the open bar gets all of these commands
        // on a Tracks tab and none on any other kind.
        open.AddRange(own.Append(reload).Where(_ => kind == MediaItemKind.Tracks));
        // WhenAnyValue sends the current value when subscribed, so the lists are applied at once
        // and again on each change.
        tab.WhenAnyValue(x => x.SelectedPlaylist).Subscribe(item =>
        {
            var isOpen = item != null;
            // A new collection is made on each change, so editing one never alters the stored
            // lists.
            tab.Commands = new ObservableCollection<CommandViewModelBase>(isOpen ? open : list);
            tab.DropDownCommands = new ObservableCollection<CommandViewModelBase>(isOpen ? trackMenu : listMenu);
            foreach (var name in new[]
                     {
                         nameof(tab.IsDropDownVisible), nameof(tab.IsOptionsVisible), nameof(tab.HasPlaylistOptions),
                         nameof(tab.IsItemOptionsVisible), nameof(tab.IsMenuAvailable)
                     })
            {
                // These tab properties are raised by name after the swap, so whatever is bound to
                // them reads them again.
                tab.RaisePropertyChanged(name);
            }

            // The main view's share and export buttons follow the open tab's commands.
            if (GlobalContainer.MainVm?.SelectedTab == tab)
            {
                // The refresh runs only when this tab is the main view's selected tab.
                GlobalContainer.MainVm.ShareHandler.Refresh();
                GlobalContainer.MainVm.ExportHandler.Refresh();
            }
        });
    }

    /// <summary>
    /// Adds all the offered commands in order, or none of them, so one flag governs a whole group.
    /// </summary>
    private static void Add(List<CommandViewModelBase> commands, bool isOffered, params CommandViewModelBase[] offered)
    {
        if (isOffered)
        {
            commands.AddRange(offered);
        }
    }
}
