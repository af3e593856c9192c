using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.LetrasMusBr.Endpoints;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.CommandBuilders;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.Views.ViewModels;
using ReactiveUI;
using RestSharp;
using CommandNames = IxmeRen.ViewModels.Constants.Commands;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// "Open": the item's tracks on the tracks page.
/// </summary>
public class OpenCommand : SectionCommand
{
    public OpenCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Open, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var item = parameter as IxmeRenWithTracksBase
                   ?? Tab.MediaItems.OfType<IxmeRenWithTracksBase>().FirstOrDefault(x => x.IsSelected);
        if (item != null)
        {
            await Tab.OpenItemCommand.Execute(item);
        }
    }
}

/// <summary>
/// "Reload ...": the section's tabs read again.
/// </summary>
public class ReloadCommand : SectionCommand
{
    public ReloadCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(Caption(tab.Kind), section, tab)
    {
    }

    private static string Caption(MediaItemKind kind) => kind switch
    {
        MediaItemKind.Playlists => CommandNames.ReloadPlaylists,
        MediaItemKind.Albums => CommandNames.ReloadAlbums,
        MediaItemKind.Artists => CommandNames.ReloadArtists,
        MediaItemKind.Tracks => CommandNames.ReloadTracks,
        _ => CommandNames.Reload
    };

    protected override Task RunAsync(object parameter) => Section.ReloadTabsAsync();
}

/// <summary>
/// "Create Smart Playlist": the smart playlist dialog of the section.
/// </summary>
public class CreateSmartPlaylistSectionCommand : SectionCommand
{
    public CreateSmartPlaylistSectionCommand(SectionViewModelBase section, MediaItemsTabViewModel tab)
        : base(CommandNames.CreateSmartPlaylist, section, tab)
    {
    }

    /// <summary>
    /// Opens the dialog of a section's smart playlist (from a tab, or from the smart playlist page).
    /// </summary>
    public static async Task OpenAsync(SectionViewModelBase section)
    {
        var dialog = new CreateSmartPlaylistCommand(section);
        var opened = OpenDialogAsync("CreateSmartPlaylistPage", dialog);
        try
        {
            await dialog.LoadLibraryAsync();
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(exception.Message);
        }

        await opened;
    }

    protected override Task RunAsync(object parameter) => OpenAsync(Section);
}

/// <summary>
/// "Export as..." (the file type chosen in the dialog) and "Export to CSV": the items, or with an item open the
/// tracks ticked in the export dialog, written to a file.
/// </summary>
public class ExportCommand : SectionCommand
{
    public ExportCommand(SectionViewModelBase section, MediaItemsTabViewModel tab, string name = CommandNames.ExportAs)
        : base(name, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        if (parameter == null && IsItemOpen && Tab.Kind != MediaItemKind.Tracks)
        {
            var choose = new ExportTracksViewModel(Tab, Tab);
            choose.ExportCommand = DialogCommand(async () => await ExportAsync(await Tab.GetSelectedItemsAsync()));
            await OpenDialogAsync("ExportTracksPage", choose);
            return;
        }

        await ExportAsync(await ItemsAsync(parameter));
    }

    private async Task ExportAsync(IReadOnlyList<IxmeRenWithTracksBase> items)
    {
        if (items.Count == 0)
        {
            throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenModelBase>());
        }

        var export = new ExportPlaylistCommand(items);
        if (Name == CommandNames.ExportToCsv)
        {
            export.ExportCommand.Execute(export.ExportFileTypes.First(x => x.FileType == PlaylistFileFormat.Csv.FileType));
            return;
        }

        await OpenDialogAsync("ExportAsPage", export);
    }
}

/// <summary>
/// "Share": the share dialog of the item's link.
/// </summary>
public class ShareItemCommand : SectionCommand
{
    public ShareItemCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Share, section, tab)
    {
    }

    protected override Task RunAsync(object parameter) => OpenDialogAsync("ShareOnDialog", new ShareCommandViewModel(LinkedItem(this, parameter)));

    /// <summary>
    /// The item whose link a command takes: the parameter, the open item, or the one ticked; it must have a link.
    /// </summary>
    public static IxmeRenModelBase LinkedItem(SectionCommand command, object parameter)
    {
        var item = parameter as IxmeRenModelBase ?? command.Tab.SelectedPlaylist
                   ?? command.Tab.MediaItems.FirstOrDefault(x => x.IsSelected);
        return item == null ? throw new InvalidOperationException(CommandsTexts.GetNoItemsSelectedMessage<IxmeRenModelBase>())
            : string.IsNullOrWhiteSpace(item.Url) ? throw new InvalidOperationException($"'{item.Title}' has no link on {command.Section.Name}.")
            : item;
    }
}

/// <summary>
/// "View on ...": the item's page on the service, in the browser.
/// </summary>
public class ViewOnCommand : SectionCommand
{
    public ViewOnCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(Caption(section), section, tab)
    {
    }

    /// <summary>
    /// "View on" and the section's name where the captions have it, else "View on a source service".
    /// </summary>
    private static string Caption(SectionViewModelBase section) =>
        typeof(CommandNames).GetFields().Select(x => x.GetRawConstantValue() as string)
            .FirstOrDefault(x => string.Equals(x, $"{CommandsBase.ViewOn} {section.Name}", StringComparison.OrdinalIgnoreCase))
        ?? CommandNames.ViewOnSourceService;

    protected override Task RunAsync(object parameter)
    {
        ShareItemCommand.LinkedItem(this, parameter).Url.OpenUrl();
        return Task.CompletedTask;
    }
}

/// <summary>
/// "Show Track Details": the track's details window.
/// </summary>
public class TrackDetailsCommand : SectionCommand
{
    public TrackDetailsCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.ShowTrackDetails, section, tab)
    {
    }

    protected override Task RunAsync(object parameter) =>
        OpenDialogAsync("TrackDetailsWindow", new TrackDetailsViewModel(Track(this, parameter), Tab.SelectedPlaylist as IxmeRenAlbum));

    /// <summary>
    /// The track a command takes: the parameter, else the one ticked.
    /// </summary>
    public static IxmeRenTrack Track(SectionCommand command, object parameter)
    {
        if (parameter is IxmeRenTrack track)
        {
            return track;
        }

        var ticked = command.Tab.Tracks.Where(x => x.IsSelected).ToList();
        return ticked.Count == 1 ? ticked[0] : throw new InvalidOperationException(CommandsTexts.GetSelectOnlyOneItemMessage<IxmeRenTrack>());
    }
}

/// <summary>
/// "View lyrics": the track's lyrics as Letras.mus.br (048) has them: its search's first song of the track's
/// title and artist, and the lyrics on that song's page.
/// </summary>
public class TrackLyricsCommand : SectionCommand
{
    private const string SitePage = "https://www.letras.mus.br";

    public TrackLyricsCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.ShowTrackLyrics, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var track = TrackDetailsCommand.Track(this, parameter);
        Tab.LoadingText = "Looking for lyrics...";
        Tab.IsLoading = true;
        string lyrics;
        try
        {
            lyrics = await FindLyricsAsync(track);
        }
        finally
        {
            Tab.IsLoading = false;
        }

        await OpenDialogAsync("TrackLyricsWindow", new TrackLyricsViewModel($"{track.Artist} - {track.Title}", lyrics));
    }

    private static async Task<string> FindLyricsAsync(IxmeRenTrack track)
    {
        using var client = new RestClient(new RestClientOptions(SitePage));
        var song = (await new TrackEndpoint(null, client).SearchTrackAsync(Uri.EscapeDataString($"{track.Title} {track.Artist}")))
                   .FirstOrDefault()
                   ?? throw new InvalidOperationException($"No lyrics of '{track.Title}' were found.");
        var page = await client.ExecuteAsync(new RestRequest($"{SitePage}/{song.Dns}/{song.Url}/"));
        var document = new HtmlDocument();
        document.LoadHtml(page.Content ?? string.Empty);
        var lyrics = document.DocumentNode.SelectNodes("//div[contains(@class,'lyric-original')]//p")
                     ?? throw new InvalidOperationException($"No lyrics of '{track.Title}' were found.");
        return string.Join(Environment.NewLine + Environment.NewLine, lyrics.Select(x =>
            HtmlEntity.DeEntitize(string.Join(Environment.NewLine, x.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Text).Select(n => n.InnerText.Trim())))));
    }
}

/// <summary>
/// "Edit" on a track: its title, artist and album in the dialog, saved through the section.
/// </summary>
public class EditTrackCommand : SectionCommand
{
    public EditTrackCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.Edit, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var track = TrackDetailsCommand.Track(this, parameter);
        var item = Tab.SelectedPlaylist;
        var edited = new IxmeRenTrack { Title = track.Title, Artist = track.Artist, Album = track.Album };
        var dialog = new EditTrackViewModel(edited);
        dialog.SaveCommand = DialogCommand(() => WorkAsync(CommandsTexts.ItemEditing, async token =>
        {
            await Section.EditTrackAsync(item, track, edited, token);
            return CommandsTexts.GetEditingMessage(true);
        }));
        await OpenDialogAsync("EditTrackWindow", dialog);
    }
}

/// <summary>
/// "You might also like": the tracks that the service relates to the track picked in the dialog, as a tab of the
/// section.
/// </summary>
public class RelatedTracksCommand : SectionCommand
{
    public RelatedTracksCommand(SectionViewModelBase section, MediaItemsTabViewModel tab) : base(CommandNames.ShowYouMightAlsoLike, section, tab)
    {
    }

    protected override async Task RunAsync(object parameter)
    {
        var dialog = new SelectTrackForRelatingViewModel();
        foreach (var track in parameter is IxmeRenTrack one ? new[] { one } : await TracksAsync(null))
        {
            dialog.Tracks.Add(track);
        }

        dialog.SelectedTrack = dialog.Tracks.Count == 1 ? dialog.Tracks[0] : null;
        dialog.ConfirmCommand = DialogCommand(async () =>
        {
            var track = dialog.SelectedTrack;
            IReadOnlyList<IxmeRenTrack> related;
            try
            {
                related = await Section.GetRelatedTracksAsync(track, CancellationToken.None);
            }
            catch (Exception)
            {
                related = Array.Empty<IxmeRenTrack>();
            }

            if (related.Count == 0)
            {
                throw new InvalidOperationException(CommandsTexts.RelatedTracksError);
            }

            var tab = new MediaItemsTabViewModel(CommandNames.ShowYouMightAlsoLike, MediaItemKind.Tracks,
                () => Task.FromResult(related.Cast<IxmeRenModelBase>())) { Service = Section.ServiceInfo };
            Section.Tabs.Add(tab);
            await Section.SelectTabAsync(tab);
        });
        await OpenDialogAsync("SelectTrackForRelatingWindow", dialog);
    }
}
