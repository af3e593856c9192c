// Stand-in for the "MediaBrowser.Model" package (no registry here serves it): the answer of an
// Emby or Jellyfin server to "/Users/authenticatebyname", with the members IxmeRen.Lib.Emby.Core reads.
using MediaBrowser.Model.Dto;

namespace MediaBrowser.Model.Users
{
    public class AuthenticationResult
    {
        /// <summary>The signed-in user.</summary>
        public UserDto User { get; set; }

        /// <summary>The token that later requests send in the "X-Emby-Token" header.</summary>
        public string AccessToken { get; set; }

        public string ServerId { get; set; }
    }
}
