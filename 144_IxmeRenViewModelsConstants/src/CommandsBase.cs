namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// Shared prefixes that start many captions in Commands; the full captions repeat them as literal
/// text rather than building on them.
/// </summary>
public static class CommandsBase
{
    public const string ViewOn = "View on";
    public const string ImportFrom = "Import from";
    public const string ExportTo = "Export to";
}
