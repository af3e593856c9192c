namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

/// <summary>
/// An artist in a track's entity map: the same fields as an album's artist.
/// </summary>
public class TrackArtistResponse : ArtistResponse
{
}
