/*
 * One track; the parser fills only Title, leaving Artist empty.
 */
namespace IxmeRen.Lib.Trtdinle;

public class TrtdinleSong
{
    public string Title { get; set; }

    public string Artist { get; set; }
}
