/*
 * Declares account operations: reading the email, listing and switching channels, checking for or
 * creating a channel, and fetching recaps.
 */
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Abstractions;

public interface IUserEndPoint
{
    Task<string> GetUserEmail();

    Task<Dictionary<string, List<YouTubeChannel>>> GetUserChannels();

    /// <summary>
    /// The only synchronous member here.
    /// </summary>
    void SwitchChannel(YouTubeChannel targetChannel);

    Task<bool> IsChannelCreated();

    Task CreateYoutubeChannel();

    Task<Dictionary<string, string>> GetRecaps();
}
