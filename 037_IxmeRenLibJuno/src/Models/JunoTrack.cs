/*
 * A track: the shared item fields plus a duration kept as "mm:ss" text.
 */
using IxmeRen.Lib.Juno.Models.Base;

namespace IxmeRen.Lib.Juno.Models;

public class JunoTrack : JunoItem
{
    public string Duration { get; init; }
}
