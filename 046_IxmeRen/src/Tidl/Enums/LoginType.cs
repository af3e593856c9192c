/*
 * Login methods, with Unknown as the default zero value.
 */
namespace Tidl.Enums;

public enum LoginType
{
    Unknown,
    Facebook,
    Spid,
    Token,
    Twitter,
    Username
}
