namespace IxmeRen.ViewModels.Helper;

/// <summary>
/// Small English text helpers for the commands' notices: plural forms, the matching form of "be"
/// and the waiting notice.
/// </summary>
public static class TextModifiers
{
    /// <summary>
    /// A notice for a running action, e.g. "Sorting tracks..." gives "Sorting tracks... Please wait.".
    /// </summary>
    public static string PleaseWaitAction(string action) => $"{action} Please wait.";

    /// <summary>
    /// The word as is for one, with an "s" added for any other count.
    /// </summary>
    public static string CorrectTextPlural(string text, int count) => count == 1 ? text : text + "s";

    /// <summary>
    /// Adds "is" for one and "are" for any other count.
    /// </summary>
    public static string AddRightFormBe(string text, int count) => $"{text} {(count == 1 ? "is" : "are")}";
}
