namespace IxmeRen.Lib.YouTube.Core.Helper;

public static class DatasyncIdToken {
    // Base64 datasync id is in form "datasyncId||" so we need to remove the last 2 symbols
    public static string Parse(string token) {
        // With no "||" present, parts[0] is the whole token; a null token throws.
        var parts = token.Split("||");
        return parts[0];
    }
}
