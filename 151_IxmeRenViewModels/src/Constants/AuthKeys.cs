namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// Keys of the credentials that sign-in forms keep in an AccountInfo.
/// </summary>
public static class AuthKeys
{
    public const string Login = "Login";
    public const string Password = "Password";
    public const string Ip = "Ip";
    public const string Code = "Code";
}
