/*
 * Holds top-level navigation keys as constants. NavigationKeyHelper doesn't scan this class, and
 * Main has the same value as NavigationKeysChild.Main.
 */
namespace IxmeRen.Navigation.Keys.NavigationKeys;

public static class NavigationKeysParent
{
    public const string Main = "Main";

    public const string SignIn = "SignIn";
    public const string SignInWindow = "SignInWindow";

    public const string Welcome = "Welcome";

    public const string DiscountWindow = "DiscountWindow";
}
