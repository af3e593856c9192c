/*
 * String constants for hot cue fields (name, repeats, length, display order and type), plus an
 * auto grid name, all stored as text.
 */
namespace IxmeRen.Lib.Traktor.Constants;

public static class HotCueDefaultValues
{
    public const string AutoGridName = "AutoGrid";
    public const string DefaultNameValue = "n.n.";
    public const string DefaultRepeatsValue = "-1";
    public const string DefaultLenValue = "0.00000";
    public const string DefaultDisplOrderValue = "0";
    public const string DefaultTypeValue = "0";

}
