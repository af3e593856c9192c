/*
 * Display texts for the commands: confirmation keywords and stems, success and error notices, and
 * please-wait captions. Generic methods build messages from a model type T and a count. The
 * methods take item names from IxmeRenItemTexts and adjust word forms with TextModifiers, passing
 * the count through so the wording can follow it. Fields that call a method or use
 * Environment.NewLine are static readonly rather than const, because C# consts need compile-time
 * values. None of these methods stores state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.ViewModels.Helper;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Constants;

public static class CommandsTexts
{
    public const string ConfirmDeleteDuplicates = "CONFIRM DELETE DUPLICATE";
    public const string ConfirmClone = "CONFIRM DUPLICATE";
    public const string ConfirmEmpty = "CONFIRM EMPTY";
    public const string ConfirmDelete = "CONFIRM DELETE";
    public const string ConfirmMarkAsPlayed = "CONFIRM MARK AS PLAYED";
    public const string EmptyPlaylistWarning = "You can't empty this playlist.";
    public const string SplitSizeWarning = "Count should be larger than 0 and less than number of songs in the playlist.";
    /// <summary>
    /// The confirmation stems have no trailing space, object or question mark. FromServiceMessage
    /// is a separate closing phrase.
    /// </summary>
    public const string EmptyConfirmationMessage = "Are you sure want to empty";
    public const string CloneConfirmationMessage = "Are you sure want to duplicate";
    public const string DeleteDuplicatesConfirmationMessage = "Are you sure want to delete duplicates in";
    public const string DeleteConfirmationMessage = "Are you sure want to delete";
    public const string MarkAsPlayedConfirmationMessage = "Are you sure want to mark as played";
    public const string FromServiceMessage = "from library?";
    public const string RemoveDuplicatesSuccessfully = "Duplicate tracks deleted!";
    public const string ReplaceSuccess = "Conversion success!";
    public const string SplitSuccessfully = "Playlist split successfully.";
    public const string ExportSuccessfully = "Items exported successfully!";
    public const string ReplaceError = "Conversion fault!";
    public const string SplitError = "Split error! Try again or contact support.";
    public const string RelatedTracksError = "Sorry, we couldn't find related tracks for this song.";
    public const string ExportError = "Failed to export.";

    /// <summary>
    /// A literal "s" is appended to the singular name from GetItemName&lt;T&gt;(true). If that call
    /// returns "track", the result reads "No tracks selected. Please select at least one."
    /// </summary>
    public static string GetNoItemsSelectedMessage<T>()
        where T : IxmeRenModelBase
    {
        return $"No {IxmeRenItemTexts.GetItemName<T>(true)}s selected. Please select at least one.";
    }
    
    public static string GetSelectOnlyOneItemMessage<T>() where T : IxmeRenModelBase 
    {
        return $"Select only one {IxmeRenItemTexts.GetItemName<T>(true)}.";
    }

    /// <summary>
    /// GetWithBeText feeds "playlist" and count through CorrectTextPlural and then AddRightFormBe.
    /// Its result sits between "Selected" and "already empty!".
    /// </summary>
    public static string GetPlaylistAlreadyEmptyMessage(int count)
    {
        return $"Selected {GetWithBeText("playlist", count)} already empty!";
    }
    
    public static string GetPlaylistsAreEmptyMessage(int count)
    {
        return $"Selected {GetWithBeText("playlist", count)} empty!";
    }
    
    /// <summary>
    /// Each please-wait caption is built once by TextModifiers.PleaseWaitAction when the class
    /// initializes, and later reads reuse the stored string.
    /// </summary>
    public static readonly string CleaningPlaylists = TextModifiers.PleaseWaitAction("Cleaning playlists...");
    public static readonly string DuplicatingPlaylists = TextModifiers.PleaseWaitAction("Duplicating playlists...");
    public static readonly string Deleting = TextModifiers.PleaseWaitAction("Deleting...");
    public static readonly string PlaylistSplitting = TextModifiers.PleaseWaitAction("Splitting...");
    public static readonly string PlaylisMerging = TextModifiers.PleaseWaitAction("Merging playlists...");
    public static readonly string CreatingSmartPlaylist = TextModifiers.PleaseWaitAction("Creating Smart Playlist...");
    public static readonly string DuplicateTracksRemoving = TextModifiers.PleaseWaitAction("Removing duplicates...");
    public static readonly string AddingToPlaylist = TextModifiers.PleaseWaitAction("Adding tracks to playlist...");
    public static readonly string ItemsExporting = TextModifiers.PleaseWaitAction("Exporting...");
    public static readonly string ItemsImporting = TextModifiers.PleaseWaitAction("Importing...");
    public static readonly string TracksSorting = TextModifiers.PleaseWaitAction("Sorting tracks...");
    public static readonly string TracksShuffling = TextModifiers.PleaseWaitAction("Shuffling tracks...");
    public static readonly string PlaylistCreating = TextModifiers.PleaseWaitAction("Creating playlist...");
    public static readonly string PlaylistReplacing = TextModifiers.PleaseWaitAction("Replace tracks in playlist...");
    public static readonly string ItemEditing = TextModifiers.PleaseWaitAction("Editing...");
    public static readonly string TracksUploading = TextModifiers.PleaseWaitAction("Your tracks are being uploaded...");
    public static readonly string TracksMarkingAsPlayed = TextModifiers.PleaseWaitAction("Marking as played...");
    /// <summary>
    /// Line breaks come from Environment.NewLine, which gives CRLF on Windows and LF elsewhere.
    /// That property is not a compile-time constant, so this field cannot be const.
    /// </summary>
    public static readonly string ShufflingPlaylistTracksWarning = "Shuffling the playlist will remove the entire contents of the playlist before adding items in the correct order." +
                                                                   Environment.NewLine +
                                                                   "We recommend that you create a clone of the playlist before " +
                                                                   "sorting it to avoid loss" + Environment.NewLine + "Are you sure?";

    public static readonly string SmartPlaylistHelp = $"Smart Playlist is a collection of tracks combined according to certain rules.{Environment.NewLine}{Environment.NewLine}For example, you can select tracks of a specific artist:{Environment.NewLine}\"is\" keyword will select tracks of selected artist only if the track has a single artist.{Environment.NewLine}\"not\" keyword will select tracks of all artists except selected one.{Environment.NewLine}\"contains\" keyword will select tracks with selected artist if the track has multiple artists.{Environment.NewLine}\"not contains\" keyword will select tracks where no artist is selected one.";


    /// <summary>
    /// This field and the next one are plain literals declared static readonly. Unlike a const,
    /// referencing code reads them at run time instead of using a compiled-in copy.
    /// </summary>
    public static readonly string SmartPlaylistRulesNotValid =
        "To successfully create Smart Playlist please configure all rules properly.";

    public static readonly string SmartPlaylistResultIsEmpty =
        "No tracks matching your criteria were found. Please ensure that all rules configured properly.";

    public static readonly string SmartPlaylistError =
        "An error occured during Smart Playlist creation." + Environment.NewLine +
        "Please try again or contact support.";

    /// <summary>
    /// The title part and the item name are joined by one space. Three items give "3" followed by a
    /// space and the name. One item titled Mix gives 'Mix' in single quotes, then a space and the
    /// name. A null list fails at items.Count.
    /// </summary>
    public static string GetTargetItemMessage<T>(List<T> items)
        where T : IxmeRenModelBase
    {
        var itemName = IxmeRenItemTexts.GetItemsName<T>(items.Count, true);
        return GetItemsTitleForConfirmation<T>(items) + " " + itemName;
    }

    /// <summary>
    /// The count goes before the playlist word from CorrectTextPlural. For count 2 the text is "2",
    /// a space, that word, then " emptied!".
    /// </summary>
    public static string GetPlaylistsEmptiedMessage(int count)
    {
        return $"{count} {TextModifiers.CorrectTextPlural("playlist", count)} emptied!";
    }
    
    public static string GetPlaylistsClonedMessage(int count)
    {
        return $"{count} {TextModifiers.CorrectTextPlural("playlist", count)} cloned!";
    }
    
    /// <summary>
    /// Unlike the selection messages, this passes false as the second argument to GetItemsName.
    /// </summary>
    public static string GetAddedMessage<T>(int count)
        where T: IxmeRenModelBase
    {
        var itemName = IxmeRenItemTexts.GetItemsName<T>(count, false);
        return $"{count} {itemName} added!";
    }
    
    /// <summary>
    /// On failure, count is ignored and a literal "s" is added to the singular name from
    /// GetItemName&lt;T&gt;(false), before " not deleted!". On success, the message shows the count
    /// and the count-dependent name from GetItemsName.
    /// </summary>
    public static string GetDeletedMessage<T>(bool success, int count)
        where T: IxmeRenModelBase
    {
        if (!success)
        {
            return $"{IxmeRenItemTexts.GetItemName<T>(false)}s not deleted!";
        }

        var itemName = IxmeRenItemTexts.GetItemsName<T>(count, false);
        return $"{count} {itemName} deleted!";
    }
    
    /// <summary>
    /// The service text is interpolated as given. A null service becomes an empty string, so the
    /// sentence ends right after "on ".
    /// </summary>
    public static string GetPlaylistCreatedMessage(string service, bool success)
    {
        return !success ? $"Playlist wasn't created on {service}" : $"Playlist was successfully created on {service}";
    }
    
    /// <summary>
    /// The name is wrapped in double quotes, and quotes already inside it are not escaped.
    /// </summary>
    public static string SmartPlaylistCreatedMessage(string playlistName)
    {
        return $"Playlist \"{playlistName}\" based on your music rules was created.";
    }
    
    /// <summary>
    /// The bool-to-text methods from here on share one pattern: false picks the failure text and
    /// true picks the success text.
    /// </summary>
    public static string GetPlaylistExportedMessage(bool success)
    {
        return !success ? "Playlist has not been exported! Something wrong!" : "Playlist was successfully exported!";
    }
    
    public static string GetEditingMessage(bool success)
    {
        return !success ? "Editing fault!" : "Editing successfully!";
    }
    
    public static string GetPlaylistSortingMessage(bool success)
    {
        return !success ? "Sorting fault!" : "Playlist was successfully sorted!";
    }
    
    public static string GetPlaylistShuffleMessage(bool success)
    {
        return !success ? "Shuffling fault!" : "Tracks are successfully shuffled!";
    }
    
    public static string GetTracksUploadedMessage(bool success)
    {
        return !success ?
            "Something went wrong during uploading tracks to the service!" :
            "Tracks were uploaded! It may take several minutes before tracks appear.";
    }
    
    public static string GetMarkedAsPlayedMessage(bool success)
    {
        return !success ? "Something went wrong during marking as played." : "Marked as played!";
    }
    
    /// <summary>
    /// The count only chooses the form of the item name and is not printed in the message.
    /// </summary>
    public static string GetAddingErrorMessage<T>(int count)
        where T: IxmeRenModelBase
    {
        var itemName = IxmeRenItemTexts.GetItemsName<T>(count, false);
        return $"{itemName} not added!";
    }

    private static string GetWithBeText(string item, int count)
    {
        return TextModifiers.AddRightFormBe(TextModifiers.CorrectTextPlural(item, count), count);
    }
    
    /// <summary>
    /// The test is Count &gt; 1, so both zero and one take the First() branch. On an empty list
    /// that call throws InvalidOperationException, so callers must pass at least one item.
    /// </summary>
    private static string GetItemsTitleForConfirmation<T>(List<T> items)
        where T : IxmeRenModelBase
    {
        return items.Count > 1 ? $"{items.Count}" : $"'{items.First().Title}'";
    }
}
