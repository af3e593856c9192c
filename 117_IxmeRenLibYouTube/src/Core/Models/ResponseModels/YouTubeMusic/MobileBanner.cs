#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Banner of an account item; no member of it is read.
/// </summary>
public class MobileBanner
{
}
