using System.Collections.ObjectModel;

namespace IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

/// <summary>
/// The resources of one kind (playlists, albums, artists, tracks) imported into a source, as read
/// from and saved to their file (FilePath).
/// </summary>
public class ImportedResourcesCategory<T> where T : ImportedResourceBase
{
    public ImportedResourcesCategory(string categoryName, string filePath)
    {
        CategoryName = categoryName;
        FilePath = filePath;
    }

    public string CategoryName { get; }

    public string FilePath { get; }

    public ObservableCollection<T> ImportedResources { get; } = new();
}
