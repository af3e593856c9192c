using System;

namespace IxmeRen.Lib.Audiomack
{
    public static class Utils
    {
        /// <summary>
        /// Whole seconds since the Unix epoch, as OAuth's timestamp wants them.
        /// </summary>
        public static long ToTimestamp(DateTime time) => new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeSeconds();
    }
}
