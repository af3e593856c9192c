/*
 * String constants for the three access levels a resource can have.
 */
namespace IxmeRen.Lib.Tidl.Const;

internal static class AccessTypes
{
    public const string Public = "PUBLIC";
    public const string Private = "PRIVATE";
    public const string Unlisted = "UNLISTED";
}
