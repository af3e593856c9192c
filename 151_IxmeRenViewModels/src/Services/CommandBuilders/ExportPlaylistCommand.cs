using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.VMCommandModels;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.ViewModels.ViewModels.Commands;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.CommandBuilders;

/// <summary>
/// The export-as-file dialog: the formats a playlist is written in; a click on one asks where to save and writes
/// the items there, each item a file (the first at the path chosen, the others beside it, named after them).
/// </summary>
public class ExportPlaylistCommand : CommandDialogViewModelBase, IExportPlaylistCommand
{
    private readonly IReadOnlyList<IxmeRenWithTracksBase> _items;

    public ExportPlaylistCommand(IReadOnlyList<IxmeRenWithTracksBase> items)
    {
        _items = items;
        ExportFileTypes = PlaylistFileFormat.All.Select(x => new ExportFileType(x.FileType, x.Name + "FileType")).ToList();
        ExportCommand = ReactiveCommand.CreateFromTask<ExportFileType>(ExportAsync);
    }

    public IEnumerable<ExportFileType> ExportFileTypes { get; }

    public ICommand ExportCommand { get; }

    private async Task ExportAsync(ExportFileType fileType)
    {
        var format = PlaylistFileFormat.All.First(x => x.FileType == fileType.FileType);
        var path = await FilesProvider.SelectSaveFilePath(FileName(_items[0], format), new[] { format.FileType });
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        try
        {
            await ExportAsync(format, path);
            _ = MessageBox.ShowMessage(_items.Count == 1
                ? CommandsTexts.GetPlaylistExportedMessage(true)
                : CommandsTexts.ExportSuccessfully);
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(CommandsTexts.ExportError + Environment.NewLine + exception.Message);
        }
    }

    /// <summary>
    /// Writes the items in the format: the first to the path, the others beside it. The paths written.
    /// </summary>
    public async Task<IReadOnlyList<string>> ExportAsync(PlaylistFileFormat format, string path)
    {
        var paths = new List<string>();
        foreach (var item in _items)
        {
            var itemPath = paths.Count == 0 ? path : Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, FileName(item, format));
            await format.WriteAsync(itemPath, item.Title, item.AllTracks.ToList());
            paths.Add(itemPath);
        }

        return paths;
    }

    private static string FileName(IxmeRenModelBase item, PlaylistFileFormat format)
    {
        var name = string.Concat((string.IsNullOrWhiteSpace(item.Title) ? "Playlist" : item.Title)
            .Select(x => Path.GetInvalidFileNameChars().Contains(x) ? '_' : x));
        return $"{name}.{format.Extension}";
    }
}
