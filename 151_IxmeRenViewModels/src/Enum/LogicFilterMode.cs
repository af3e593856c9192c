namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// How one smart playlist rule compares a track's value with the rule's value.
/// </summary>
public enum LogicFilterMode
{
    Is,
    IsNot,
    Contains,
    NotContains,
    StartsWith,
    EndsWith
}
