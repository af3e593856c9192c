using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses.Base;

namespace IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses;

/// <summary>
/// A track row of a library page: title, artist, album.
/// </summary>
public class LibraryItemResponse : ItemResponseBase
{
}

/// <summary>
/// A track row of the liked or purchased tracks.
/// </summary>
public class PurchasedItemResponse : ItemResponseBase
{
}

/// <summary>
/// An artist row of the library.
/// </summary>
public class ArtistItemResponse : ItemResponseBase
{
}
