/*
 * Result for one post: the constructor copies title, thumbnail and permalink from the parsed post
 * info, and the parser sets the flattened Comments afterwards.
 */
using System.Collections.Generic;
using IxmeRen.Lib.RedditUrl.Models.JsonEntities;

namespace IxmeRen.Lib.RedditUrl.Models;

public class RedditEntity
{
    public RedditEntity(ChildInfo playlistInfo)
    {
        Name = playlistInfo.Title;
        Image = playlistInfo.Image;
        Url = playlistInfo.Url;
    }

    public string Name { get; set; }
    public string Image { get; set; }
    public string Url { get; set; }
    public IEnumerable<RedditComment> Comments { get; set; }
}
