namespace IxmeRen.Lib.Tidl.Models.Dto;

/// <summary>
/// One entry of a playlist: the id of the track or video, and the id of the entry itself, which
/// tells two entries of one track apart.
/// </summary>
public record TidalPlaylistTrackEntry(string Id, string MediaItemId);
