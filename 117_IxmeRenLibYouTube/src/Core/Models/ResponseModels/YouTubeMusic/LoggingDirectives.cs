#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Logging data of an entity; no member of it is read.
/// </summary>
public class LoggingDirectives
{
}
