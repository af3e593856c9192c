namespace IxmeRen.Lib.Plex.Helper;

public static class Contains
{
    /// <summary>
    /// Whether the text holds the value, ignoring case; a null text holds nothing.
    /// </summary>
    public static bool Check(this string? text, string value)
        => text != null && text.Contains(value, StringComparison.OrdinalIgnoreCase);
}
