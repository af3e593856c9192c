#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Opens a confirmation dialog; no member of it is read.
/// </summary>
public class ConfirmDialogEndpoint
{
}
