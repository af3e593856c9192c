/*
 * Playlist and track commands for a section's tab, each a subclass of SectionCommand that
 * overrides RunAsync. A run first resolves its targets from the parameter or the tab (ItemsAsync,
 * PlaylistsAsync, PlaylistAsync, TracksAsync, TickedTracks), then either opens a dialog whose
 * confirm command is wrapped by DialogCommand, or asks for confirmation through ConfirmAsync. The
 * change itself always goes through WorkAsync, which gets a caption and a function of a
 * cancellation token that calls the section's playlist methods and returns the success text.
 * Targets are read before any dialog opens; only dialog fields such as titles, counts or the
 * picked playlist are read when the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.MessageBoxManager;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.SearchModels;
using IxmeRen.ViewModels.Models.VMCommandModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using CommandNames = IxmeRen.ViewModels.Constants.Commands;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// "Create playlist" (and "Merge"): the title and description in the dialog; the playlist is made in the section
/// and gets the tracks that are ticked (a section that keeps no playlist without tracks needs some).
/// </summary>
public class CreatePlaylistCommand : SectionCommand
{
    public CreatePlaylistCommand(SectionViewModelBase section, MediaItemsTabViewModel tab, string name = CommandNames.CreatePlaylist)
        : base(name, section, tab)
    {
    }

    /// <summary>
    /// Targets and their tracks are gathered before the dialog opens, so later ticking in the tab
    /// does not change what the new playlist receives.
    /// </summary>
    protected override async Task RunAsync(object parameter)
    {
        var items = await ItemsAsync(parameter);
        var tracks = items.SelectMany(x => x.AllTracks).ToList();
        // Create and Merge share this class; the caption passed to the constructor is the only
        // thing that tells them apart.
        var merging = Name == CommandNames.Merge;
        // A merge needs at least two items; with one or none, the "no playlists selected" message
        // is raised before any dialog opens.
        if (merging && items.Count < 2)
        {
            throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenPlayList>());
        }

        if (tracks.Count == 0 && !Section.CanEmptyPlaylist)
        {
            // The section keeps no playlist without tracks.
            throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenTrack>());
        }

        // When merging, the title is pre-filled from the sources in order: merging "Rock" and
        // "Jazz" proposes "Rock + Jazz". A plain create starts with an empty title.
        var dialog = new CreatePlaylistViewModel(new IxmeRenPlayList { Title = merging ? string.Join(" + ", items.Select(x => x.Title)) : string.Empty });
        dialog.ConfirmCommand = DialogCommand(() => WorkAsync(merging ? CommandsTexts.PlaylisMerging : CommandsTexts.PlaylistCreating, async token =>
        {
            // The playlist must exist before tracks can be added, because the add call needs the
            // object the section returns.
            var playlist = await Section.CreatePlaylistAsync(dialog.Playlist.Title, dialog.Playlist.Description, token);
            // With no tracks (allowed only when CanEmptyPlaylist is true), the add step is skipped
            // and an empty playlist is left.
            if (tracks.Count > 0)
            {
                await Section.AddTracksToPlaylistAsync(playlist, tracks, token);
            }

            return CommandsTexts.GetPlaylistCreatedMessage(Section.Name, true);
        }));
        await OpenDialogAsync("CreatePlaylist", dialog);
    }
}

/// <summary>
/// "Edit": a playlist's title, description, cover and visibility, or an album's title and cover, in their
/// dialogs, saved through the section.
/// </summary>
public class EditCommand : SectionCommand
{
    public EditCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Edit, section, tab)
    {
    }

    /// <summary>
    /// Edit takes the parameter as the single item, otherwise the ticked items, and dispatches on
    /// the item's runtime type.
    /// </summary>
    protected override async Task RunAsync(object parameter)
    {
        var items = parameter is IxmeRenModelBase item ? new List<IxmeRenModelBase> { item }
            : Tab.MediaItems.Where(x => x.IsSelected).ToList();
        // Exactly one item is required; zero or several ticked items raise the "select only one"
        // message.
        if (items.Count != 1)
        {
            throw new InvalidOperationException(CommandsTexts.GetSelectOnlyOneItemMessage<IxmeRenModelBase>());
        }

        switch (items[0])
        {
            // A track is handed to EditTrackCommand, which takes a track parameter as its target,
            // so its own dialog and save path are used.
            case IxmeRenTrack track:
                await new EditTrackCommand(Section, Tab).ExecuteAsync(track);
                break;
            case IxmeRenPlayList playlist:
                // The dialog edits a copy, so cancelling leaves the playlist untouched; the
                // section gets both the original and the edited copy when the user confirms.
                var edited = new IxmeRenPlayList
                {
                    Title = playlist.Title, Description = playlist.Description, ImageUrl = playlist.ImageUrl,
                    IsPublic = playlist.IsPublic
                };
                var editPlaylist = new EditPlaylistViewModel(edited, Service())
                {
                    IsUpdateEnabled = Section.CanEditPlaylistCover, UpdateCommand = PickCoverCommand(edited)
                };
                editPlaylist.ConfirmCommand = DialogCommand(() => WorkAsync(CommandsTexts.ItemEditing, async token =>
                {
                    await Section.EditPlaylistAsync(playlist, edited, token);
                    return CommandsTexts.GetEditingMessage(true);
                }));
                await OpenDialogAsync("EditPlaylist", editPlaylist);
                break;
            case IxmeRenAlbum album:
                // Album edits follow the same copy-then-save pattern as playlists, with the title,
                // artist, cover and year copied.
                var editedAlbum = new IxmeRenAlbum { Title = album.Title, Artist = album.Artist, ImageUrl = album.ImageUrl, Year = album.Year };
                var editAlbum = new IxmeRen.ViewModels.Commands.EditAlbumViewModel(editedAlbum, Service())
                {
                    CanUpdate = Section.CanEditPlaylistCover, UpdateCommand = PickCoverCommand(editedAlbum)
                };
                editAlbum.ConfirmCommand = DialogCommand(() => WorkAsync(CommandsTexts.ItemEditing, async token =>
                {
                    await Section.EditAlbumAsync(album, editedAlbum, token);
                    return CommandsTexts.GetEditingMessage(true);
                }));
                await OpenDialogAsync("EditAlbum", editAlbum);
                break;
        }
    }

    /// <summary>
    /// Picks an image file as the item's new cover.
    /// </summary>
    private static ReactiveUI.ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> PickCoverCommand(IxmeRenModelBase item) =>
        ReactiveUI.ReactiveCommand.CreateFromTask(async () =>
        {
            // The file dialog is limited to png, jpg and jpeg images.
            var path = await Helper.Files.FilesProvider.SelectOpenFilePath(new[]
            {
                new Abstractions.FileTypes.IxmeRenFileType("Images", "png", "jpg", "jpeg")
            });
            // A null or empty path means the picker was dismissed; the cover is then left as it
            // was.
            if (!string.IsNullOrEmpty(path))
            {
                // The local file path is stored as the copy's ImageUrl; the section receives it
                // when the edit is saved.
                item.ImageUrl = path;
            }
        });

    /// <summary>
    /// Builds a fresh service model on each call, using the section's service info and its fallback
    /// image as the icon.
    /// </summary>
    private Models.ServicesModels.MusicServiceModel Service() => new()
    {
        Info = Section.ServiceInfo, Icon = Section.ServiceInfo.FallbackImage
    };
}

/// <summary>
/// "Delete": the ticked playlists (or the item's) out of the section, or, with an item open, the ticked tracks
/// out of it; confirmed first.
/// </summary>
public class DeleteCommand : SectionCommand
{
    public DeleteCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Delete, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        // Since && binds tighter than ||, this branch runs for a track parameter, or for no
        // parameter while an item is open; every other case deletes playlists.
        if (parameter is IxmeRenTrack || parameter == null && IsItemOpen)
        {
            var playlist = await PlaylistAsync(parameter);
            // The tracks to remove come from the parameter or the ticks; an empty result raises an
            // error before the confirmation is shown.
            var tracks = TickedTracks(parameter).ToList();
            if (tracks.Count == 0)
            {
                throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenTrack>());
            }

            await ConfirmAsync(CommandsTexts.ConfirmDelete, CommandsTexts.DeleteConfirmationMessage, tracks,
                () => WorkAsync(CommandsTexts.Deleting, async token =>
                {
                    await Section.RemoveTracksFromPlaylistAsync(playlist, tracks, token);
                    return CommandsTexts.GetDeletedMessage<IxmeRenTrack>(true, tracks.Count);
                }));
            return;
        }

        // The playlists are deleted one at a time in list order; the success message reports how
        // many were passed in.
        var playlists = (await PlaylistsAsync(parameter)).ToList();
        await ConfirmAsync(CommandsTexts.ConfirmDelete, CommandsTexts.DeleteConfirmationMessage, playlists,
            () => WorkAsync(CommandsTexts.Deleting, async token =>
            {
                foreach (var playlist in playlists)
                {
                    await Section.DeletePlaylistAsync(playlist, token);
                }

                return CommandsTexts.GetDeletedMessage<IxmeRenPlayList>(true, playlists.Count);
            }));
    }
}

/// <summary>
/// "Empty": all the tracks out of the playlists; confirmed first.
/// </summary>
public class EmptyCommand : SectionCommand
{
    public EmptyCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Empty, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlists = (await PlaylistsAsync(parameter)).ToList();
        // Only playlists that still have tracks are emptied. With three targets of which one has
        // tracks, only that one is confirmed and reported.
        var full = playlists.Where(x => x.AllTracks.Count > 0).ToList();
        // When every target is already empty, only an information message is shown; no
        // confirmation appears and nothing is run.
        if (full.Count == 0)
        {
            _ = MessageBox.ShowMessage(CommandsTexts.GetPlaylistAlreadyEmptyMessage(playlists.Count));
            return;
        }

        await ConfirmAsync(CommandsTexts.ConfirmEmpty, CommandsTexts.EmptyConfirmationMessage, full,
            () => WorkAsync(CommandsTexts.CleaningPlaylists, async token =>
            {
                foreach (var playlist in full)
                {
                    // ToList takes a snapshot of the tracks, so the removal call does not work on
                    // the same collection it may change.
                    await Section.RemoveTracksFromPlaylistAsync(playlist, playlist.AllTracks.ToList(), token);
                }

                return CommandsTexts.GetPlaylistsEmptiedMessage(full.Count);
            }));
    }
}

/// <summary>
/// "Duplicate": a copy of each playlist (its title with " copy"), with its tracks; confirmed first.
/// </summary>
public class DuplicateCommand : SectionCommand
{
    public DuplicateCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Duplicate, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlists = (await PlaylistsAsync(parameter)).ToList();
        await ConfirmAsync(CommandsTexts.ConfirmClone, CommandsTexts.CloneConfirmationMessage, playlists,
            () => WorkAsync(CommandsTexts.DuplicatingPlaylists, async token =>
            {
                foreach (var playlist in playlists)
                {
                    // Each copy is created, then filled, before the next playlist is handled.
                    // Duplicating "Mix" creates "Mix copy" with the same description.
                    var copy = await Section.CreatePlaylistAsync(playlist.Title + " copy", playlist.Description, token);
                    // An empty source gives an empty copy without an add call.
                    if (playlist.AllTracks.Count > 0)
                    {
                        await Section.AddTracksToPlaylistAsync(copy, playlist.AllTracks.ToList(), token);
                    }
                }

                return CommandsTexts.GetPlaylistsClonedMessage(playlists.Count);
            }));
    }
}

/// <summary>
/// "Delete duplicate tracks": the second and later of tracks with the same title and artist out of each
/// playlist; confirmed first.
/// </summary>
public class DeleteDuplicateTracksCommand : SectionCommand
{
    public DeleteDuplicateTracksCommand(SectionViewModelBase section, MediaItemsTabViewModel tab)
        : base(CommandNames.DeleteDuplicateTracks, section, tab)
    {
    }

    /// <summary>
    /// The tracks that repeat one before them (same title and artist, ignoring case).
    /// </summary>
    public static List<IxmeRenTrack> Duplicates(IEnumerable<IxmeRenTrack> tracks) => tracks
        .GroupBy(x => (x.Title.Trim().ToLowerInvariant(), x.Artist.Trim().ToLowerInvariant()))
        .SelectMany(x => x.Skip(1)).ToList();

    protected override async Task RunAsync(object parameter)
    {
        var playlists = (await PlaylistsAsync(parameter)).ToList();
        await ConfirmAsync(CommandsTexts.ConfirmDeleteDuplicates, CommandsTexts.DeleteDuplicatesConfirmationMessage, playlists,
            () => WorkAsync(CommandsTexts.DuplicateTracksRemoving, async token =>
            {
                foreach (var playlist in playlists)
                {
                    // Duplicates are found inside each playlist on its own; the same track in two
                    // different playlists is not removed.
                    var duplicates = Duplicates(playlist.AllTracks);
                    // A playlist with no repeats is not sent to the section at all.
                    if (duplicates.Count > 0)
                    {
                        await Section.RemoveTracksFromPlaylistAsync(playlist, duplicates, token);
                    }
                }

                return CommandsTexts.RemoveDuplicatesSuccessfully;
            }));
    }
}

/// <summary>
/// "Mark as played": the ticked tracks (or the ticked items' tracks); confirmed first.
/// </summary>
public class MarkAsPlayedCommand : SectionCommand
{
    public MarkAsPlayedCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.MarkAsPlayed, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var items = (await ItemsAsync(parameter)).ToList();
        // The confirmation is shown for the items, but the section marks their tracks. An item
        // without tracks adds nothing, and if no tracks are found at all the run stops with an
        // error.
        var tracks = items.SelectMany(x => x.AllTracks).ToList();
        if (tracks.Count == 0)
        {
            throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenTrack>());
        }

        await ConfirmAsync(CommandsTexts.ConfirmMarkAsPlayed, CommandsTexts.MarkAsPlayedConfirmationMessage, items,
            () => WorkAsync(CommandsTexts.TracksMarkingAsPlayed, async token =>
            {
                await Section.MarkAsPlayedAsync(tracks, token);
                return CommandsTexts.GetMarkedAsPlayedMessage(true);
            }));
    }
}

/// <summary>
/// "Split": the playlist's tracks into as many new playlists as the dialog says ("title (1)", ...).
/// </summary>
public class SplitCommand : SectionCommand
{
    public SplitCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Split, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlist = await PlaylistAsync(parameter);
        // The track list is taken when the command runs, and the dialog only gets the count. The
        // split count is read when the user confirms.
        var tracks = playlist.AllTracks.ToList();
        var dialog = new SplitViewModel(tracks.Count);
        dialog.ConfirmCommand = DialogCommand(() => WorkAsync(CommandsTexts.PlaylistSplitting, async token =>
        {
            var parts = SplitViewModel.Split(tracks, dialog.Count);
            for (var index = 0; index < parts.Count; index++)
            {
                // Parts are numbered from one: splitting "Road" into two parts gives "Road (1)"
                // and "Road (2)", each with the original description.
                var part = await Section.CreatePlaylistAsync($"{playlist.Title} ({index + 1})", playlist.Description, token);
                await Section.AddTracksToPlaylistAsync(part, parts[index], token);
            }

            return CommandsTexts.SplitSuccessfully;
        }));
        await OpenDialogAsync("SplitPage", dialog);
    }
}

/// <summary>
/// "Sort": the playlist's tracks in the order the dialog chooses.
/// </summary>
public class SortCommand : SectionCommand
{
    public SortCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Sort, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlist = await PlaylistAsync(parameter);
        // The dialog sorts a copy that holds a new list of the same tracks, so the open playlist's
        // own order changes only through the save call.
        var dialog = new SortInPlaylistViewModel(Tab, new SortModel(new IxmeRenPlayList
        {
            Title = playlist.Title, AllTracks = new(playlist.AllTracks)
        }));
        dialog.SortCommand = DialogCommand(() => WorkAsync(CommandsTexts.TracksSorting, async token =>
        {
            // The whole track list is replaced with the order the dialog produced.
            await Section.SetPlaylistTracksAsync(playlist, dialog.SortedTracks, token);
            return CommandsTexts.GetPlaylistSortingMessage(true);
        }));
        await OpenDialogAsync("SortTracksPage", dialog);
    }
}

/// <summary>
/// "Shuffle": the playlist's tracks in a random order, after the warning that the playlist is emptied and
/// filled again.
/// </summary>
public class ShuffleCommand : SectionCommand
{
    public ShuffleCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Shuffle, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlist = await PlaylistAsync(parameter);
        // Only an explicit Yes goes on; No or closing the warning returns without changes.
        if (await MessageBox.ShowWarning(CommandsTexts.ShufflingPlaylistTracksWarning, ButtonEnum.YesNo) != ButtonResult.Yes)
        {
            return;
        }

        await WorkAsync(CommandsTexts.TracksShuffling, async token =>
        {
            // Each track gets one random key and the list is ordered by those keys, which gives a
            // random order; the result replaces the playlist's whole track list.
            await Section.SetPlaylistTracksAsync(playlist, playlist.AllTracks.OrderBy(_ => Random.Shared.Next()).ToList(), token);
            return CommandsTexts.GetPlaylistShuffleMessage(true);
        });
    }
}

/// <summary>
/// "Add to playlist" and "Replace in playlist": the ticked tracks (or the ticked items' tracks) added to the
/// playlist picked in the dialog, or made its whole list.
/// </summary>
public class AddToPlaylistCommand : SectionCommand
{
    public AddToPlaylistCommand(SectionViewModelBase section, MediaItemsTabViewModel tab, string name = CommandNames.AddToPlaylist)
        : base(name, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        // The tracks come from the parameter or the ticks in the tab; an empty selection stops the
        // run before any playlist is loaded.
        var tracks = await TracksAsync(parameter);
        if (tracks.Count == 0)
        {
            throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenTrack>());
        }

        // The section's playlists are loaded once, with no cancellation token, and both dialogs
        // search among them.
        var searcher = new MediaItemsSearcher(await Section.GetPlaylistsAsync(default));
        // The picked playlist is read when the user confirms, not when the dialog opens, so the
        // last selection wins.
        IxmeRenPlayList Picked() => (IxmeRenPlayList)searcher.SelectedItem.Model;
        // The caption chooses the mode: Replace sets the playlist's whole list to these tracks,
        // and Add appends them.
        if (Name == CommandNames.ReplaceInPlaylist)
        {
            var replace = new ReplaceInPlaylistViewModel(searcher);
            replace.ConfirmCommand = DialogCommand(() => WorkAsync(CommandsTexts.PlaylistReplacing, async token =>
            {
                try
                {
                    await Section.SetPlaylistTracksAsync(Picked(), tracks, token);
                }
                catch (Exception exception)
                {
                    // A failure is raised again with the replace error text placed before the
                    // original message, so both show in the error.
                    throw new InvalidOperationException(CommandsTexts.ReplaceError + Environment.NewLine + exception.Message);
                }

                return CommandsTexts.ReplaceSuccess;
            }));
            await OpenDialogAsync("ReplaceInPlaylist", replace);
            return;
        }

        var add = new AddToPlaylistViewModel(searcher);
        add.AddToPlaylistCommand = DialogCommand(() => WorkAsync(CommandsTexts.AddingToPlaylist, async token =>
        {
            try
            {
                await Section.AddTracksToPlaylistAsync(Picked(), tracks, token);
            }
            catch (Exception exception)
            {
                // The add error text states how many tracks were meant to be added, followed by
                // the cause.
                throw new InvalidOperationException(CommandsTexts.GetAddingErrorMessage<IxmeRenTrack>(tracks.Count) +
                                                    Environment.NewLine + exception.Message);
            }

            return CommandsTexts.GetAddedMessage<IxmeRenTrack>(tracks.Count);
        }));
        await OpenDialogAsync("AddToPlaylist", add);
    }
}

/// <summary>
/// "Add new track": the service searched in the dialog; the ticked tracks found are added to the open playlist.
/// </summary>
public class AddNewTrackCommand : SectionCommand
{
    public AddNewTrackCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.AddNewTrack, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var playlist = await PlaylistAsync(parameter);
        // The dialog searches through the section's SearchTracksAsync; the target playlist was
        // fixed before the dialog opened.
        var dialog = new AddTrackViewModel(Section.SearchTracksAsync);
        dialog.AddTracksCommand = DialogCommand(() =>
        {
            var tracks = dialog.SelectedTracks;
            // Confirming with nothing ticked finishes at once, without the work step or a success
            // message.
            return tracks.Count == 0
                ? Task.CompletedTask
                : WorkAsync(CommandsTexts.AddingToPlaylist, async token =>
                {
                    await Section.AddTracksToPlaylistAsync(playlist, tracks, token);
                    return CommandsTexts.GetAddedMessage<IxmeRenTrack>(tracks.Count);
                });
        });
        await OpenDialogAsync("AddTrackPage", dialog);
    }
}
