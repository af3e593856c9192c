#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Channel creation dialog opened by a popup action; no member of it is read.
/// </summary>
public class ChannelCreationDialogRenderer
{
}
