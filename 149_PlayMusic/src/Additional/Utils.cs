/*
 * Inserts a colon after every two characters, so "A1B2" becomes "A1:B2:".
 */
using System;
using System.Text.RegularExpressions;

namespace PlayMusic.Additional
{
    public class Utils
    {
        public static string CreateMacString(string mac)
        {
            return Regex.Replace(mac, ".{2}", "$0:");
        }
    }
}
