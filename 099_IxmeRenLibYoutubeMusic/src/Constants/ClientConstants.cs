/*
 * Groups compile-time strings: a client name, a client version, a channel creation source token
 * and a default channel name.
 */
namespace IxmeRen.Lib.YoutubeMusic.Constants;

internal class ClientConstants
{
    public const string clientName = "WEB";
    public const string clientVersion = "2.20210303.01.00";
    public const string ChannelCreationSource = "PLAYLIST_CHANNEL_CREATION_SOURCE";
    public const string ChannelDefaultName = "Channel";
}
