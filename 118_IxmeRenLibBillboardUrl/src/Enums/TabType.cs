/*
 * Three tab kinds; General is the default value, zero.
 */
namespace IxmeRen.Lib.BillboardUrl.Enums
{
    public enum TabType
    {
        General,
        Specific,
        Artists
    }
}
