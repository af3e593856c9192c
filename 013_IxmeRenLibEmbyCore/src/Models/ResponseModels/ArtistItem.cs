/*
 * An artist reference embedded in track responses, giving name and id.
 */
namespace IxmeRen.Lib.Emby.Core.Models.ResponseModels;

public class ArtistItem {
    public string Name { get; set; }
    public string Id { get; set; }
}
