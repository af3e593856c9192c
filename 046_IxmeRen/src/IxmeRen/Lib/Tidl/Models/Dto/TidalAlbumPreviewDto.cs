/*
 * Holds an album's summary without tracks; covers start as an empty array, not null.
 */
using IxmeRen.Lib.Tidl.Models.Dto.Base;

namespace IxmeRen.Lib.Tidl.Models.Dto;

public class TidalAlbumPreviewDto : TidalDtoBase
{
    public string Artist { get; set; }

    public string[] CoverArts { get; set; } = Array.Empty<string>();

    public int Year { get; set; }
}
