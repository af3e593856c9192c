/*
 * Image tags of an item. Primary becomes the tag parameter of the image URL.
 */
namespace IxmeRen.Lib.Emby.Core.Models.ResponseModels;

public class ImageTags
{
    public string Primary { get; set; }
}
