/*
 * Hot cue data held as the raw attribute strings of a POSITION_MARK element.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Rekordbox.Models;

public class RekordboxHotCue
{
    public string Name { get; init; }
    public string Type { get; init; }
    /// <summary>
    /// Parsed as an invariant-culture decimal by AppendPositionMarks.
    /// </summary>
    public string Start { get; init; }
    /// <summary>
    /// May be empty; AppendPositionMarks then numbers the mark after the track's last existing one.
    /// </summary>
    public string Num { get; init; }
    public string Red { get; init; }
    public string Green { get; init; }
    public string Blue { get; init; }

    // Converter json object to Rekordbox model. Need to preserve names of members.

    [JsonConstructor]
    public RekordboxHotCue(string name, string type, string start, string num, string red, string green, string blue)
    {
        Name = name;
        Type = type;
        Start = start;
        Num = num;
        Red = red;
        Green = green;
        Blue = blue;
    }

    /// <summary>
    /// Uses the color 40, 226, 20 for Red, Green and Blue.
    /// </summary>
    public RekordboxHotCue(string name, string type, string start, string num)
        : this(name, type, start, num, "40", "226", "20")
    {
    }
}
