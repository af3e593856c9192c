#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Report form call; no member of it is read.
/// </summary>
public class GetReportFormEndpoint
{
}
