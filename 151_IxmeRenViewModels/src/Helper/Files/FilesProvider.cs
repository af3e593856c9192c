using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.Providers;

namespace IxmeRen.ViewModels.Helper.Files;

/// <summary>
/// The system's file dialogs, over the main window.
/// </summary>
public static class FilesProvider
{
    /// <summary>
    /// Asks where to save a file; the local path picked, or null when the user cancels.
    /// </summary>
    public static async Task<string> SelectSaveFilePath(string fileName, IEnumerable<IxmeRenFileType> fileTypes)
    {
        var storageProvider = MainWindowProvider.MainWindow?.StorageProvider;
        if (storageProvider == null || !storageProvider.CanSave)
        {
            return null;
        }

        var types = fileTypes?.ToList() ?? new List<IxmeRenFileType>();
        var file = await storageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
        {
            SuggestedFileName = fileName,
            DefaultExtension = types.FirstOrDefault()?.Extensions.FirstOrDefault(),
            FileTypeChoices = types.Select(ToPickerType).ToList()
        });

        return file?.TryGetLocalPath();
    }

    /// <summary>
    /// Asks for a file to open; the local path picked, or null when the user cancels.
    /// </summary>
    public static async Task<string> SelectOpenFilePath(IEnumerable<IxmeRenFileType> fileTypes, string title = null)
    {
        var storageProvider = MainWindowProvider.MainWindow?.StorageProvider;
        if (storageProvider == null || !storageProvider.CanOpen)
        {
            return null;
        }

        var files = await storageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = title,
            AllowMultiple = false,
            FileTypeFilter = fileTypes?.Select(ToPickerType).ToList()
        });

        return files.FirstOrDefault()?.TryGetLocalPath();
    }

    private static FilePickerFileType ToPickerType(IxmeRenFileType fileType)
    {
        return new FilePickerFileType(fileType.Name)
        {
            Patterns = fileType.Extensions.Select(x => "*." + x).ToList()
        };
    }
}
