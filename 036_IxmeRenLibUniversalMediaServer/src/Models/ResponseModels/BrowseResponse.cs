/*
 * Browse reply with the folder name and three entity lists; the endpoints read Name, Medias and
 * Folders.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Models.ResponseModels;

public class BrowseResponse
{
    public string Name { get; set; } = null!;

    public List<UmsMediaEntity> Medias { get; set; } = null!;

    public List<UmsMediaEntity> MediaLibraryFolders { get; set; } = null!;

    public List<UmsMediaEntity> Folders { get; set; } = null!;
}
