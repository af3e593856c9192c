using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses.Base;

namespace IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models;

/// <summary>
/// A track of the library; the row's texts are its title, artist and album.
/// </summary>
public class LibraryTrack
{
    public LibraryTrack(ItemResponseBase item)
    {
        Id = item.GetAsin();
        Title = item.PrimaryText?.Text;
        Artist = item.SecondaryText1?.Text;
        Album = item.SecondaryText2?.Text;
        Image = item.Image;
    }

    public string Id { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    public string Image { get; set; }
}

public class LibraryArtist
{
    public LibraryArtist(ItemResponseBase item)
    {
        Id = item.GetAsin();
        Name = item.PrimaryText?.Text;
        Image = item.Image;
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public string Image { get; set; }
}

/// <summary>
/// A playlist of a list page; its link names its id.
/// </summary>
public class LibraryPlaylist
{
    public LibraryPlaylist(ItemResponseBase item)
    {
        Id = item.GetAsin();
        Title = item.PrimaryText?.Text;
        Description = item.SecondaryText1?.Text;
        Image = item.Image;
    }

    public string Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Image { get; set; }
}
