using IxmeRen.Lib.Tidl.Models.Dto.Base;

namespace IxmeRen.Lib.Tidl.Models.Dto;

public class TidalPlaylistPreviewDto : TidalDtoBase
{
    public string Description { get; set; }

    /// <summary>
    /// "PUBLIC", "PRIVATE" or "UNLISTED"; see TidalAccessTypeHelper.
    /// </summary>
    public string AccessType { get; set; }

    public string[] CoverArts { get; set; } = Array.Empty<string>();
}
