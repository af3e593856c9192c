namespace IxmeRen.Lib.LiveOne.Model;

/// <summary>
/// A song; Id is the song id and Tid the id of the recording that is played.
/// </summary>
public class Track
{
    public string Id { get; set; }
    public string Tid { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    /// <summary>
    /// Formatted time, e.g. "00:04:05".
    /// </summary>
    public string Duration { get; set; }
}
