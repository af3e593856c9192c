/*
 * Track record that adds a duration, kept as the text scraped from the release page.
 */
using IxmeRen.Lib._7Digital.Models.Base;

namespace IxmeRen.Lib._7Digital.Models;

public class _7DigitalTrack : _7DigitalItemBase
{
    public string Duration { get; set; }
}
