/*
 * Holds an artist with profile image URLs, empty unless set.
 */
using IxmeRen.Lib.Tidl.Models.Dto.Base;

namespace IxmeRen.Lib.Tidl.Models.Dto;

public class TidalArtistDto : TidalDtoBase
{
    public string[] ProfileArts { get; set; } = Array.Empty<string>();
}
