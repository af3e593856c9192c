/*
 * Names the two placements a button can take: Center, which is zero, and Right.
 */
namespace IxmeRen.MessageBoxManager.Enums;

public enum ButtonLocation
{
    Center,
    Right
}
