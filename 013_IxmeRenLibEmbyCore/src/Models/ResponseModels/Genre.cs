/*
 * A genre reference embedded in item responses.
 */
namespace IxmeRen.Lib.Emby.Core.Models.ResponseModels;

public class Genre
{
    public string Name { get; set; }
    public string Id { get; set; }
}
