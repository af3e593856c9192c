/*
 * Minimal id and name pair used for folders and media items in browse replies.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Models;

public class UmsMediaEntity
{
    public string Id { get; set; } = null!;
    public string Name { get; set; } = null!;
}
