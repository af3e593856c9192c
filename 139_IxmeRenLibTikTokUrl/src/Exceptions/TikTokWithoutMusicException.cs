/*
 * Thrown by the URL parser when the parsed track artist equals the page's author nickname.
 */
using System;

namespace IxmeRen.Lib.TikTokUrl.Exceptions
{
    public class TikTokWithoutMusicException : Exception
    {
        public TikTokWithoutMusicException(string message) : base(message)
        {
        }
    }
}
