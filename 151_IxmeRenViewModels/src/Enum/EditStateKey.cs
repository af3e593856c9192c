namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// State of a value edited with confirmation: new (never confirmed), being edited, or confirmed.
/// </summary>
public enum EditStateKey
{
    New,
    Editing,
    Confirmed
}
