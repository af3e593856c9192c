#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Back button of a simple menu header; no member of it is read.
/// </summary>
public class BackButton
{
}
