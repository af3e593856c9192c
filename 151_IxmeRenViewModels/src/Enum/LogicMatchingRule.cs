namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// Whether a smart playlist takes the tracks that match all of its rules or any one of them.
/// </summary>
public enum LogicMatchingRule
{
    AllRules,
    AnyRule
}
