/*
 * Names three pages, Main, Service and Login, with the default values 0, 1 and 2.
 */
namespace IxmeRen.Enum
{
    public enum AppPages
    {
        Main,
        Service,
        Login
    }
}
