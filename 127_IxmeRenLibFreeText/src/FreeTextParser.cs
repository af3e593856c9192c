/*
 * Turns free text holding one "title - artist" pair per line into a list of Track objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IxmeRen.Lib.FreeText.Models;

namespace IxmeRen.Lib.FreeText
{
    public static class FreeTextParser
    {
        public static List<Track> ParseTracks(string rawText)
        {
            var rawLines = rawText.ToString().Split(Environment.NewLine).Where(x => !string.IsNullOrEmpty(x));
            var tracks = new List<Track>();
            foreach (var item in rawLines)
            {
                var parts = item.Split("-");
                // Only lines with exactly one hyphen count; "A - B - C" gives three parts and is
                // dropped without error.
                if(parts.Length == 2)
                {
                    tracks.Add(new Track { Title = parts[0].Trim(), Artist = parts[1].Trim() });
                }
            }
            return tracks;
        }
    }

}
