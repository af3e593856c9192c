/*
 * Names the icon kinds; None is zero and so is the default when no icon is set.
 */
namespace IxmeRen.MessageBoxManager.Enums;

public enum Icon
{
    None,
    Error,
    Info,
    Warning,
    Success
}
