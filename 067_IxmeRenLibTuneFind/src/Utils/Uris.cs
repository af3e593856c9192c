/*
 * Root address that every site API path is appended to.
 */
namespace IxmeRen.Lib.TuneFind.Utils;

public static class Uris
{
    public static readonly Uri BaseUri = new Uri("https://www.tunefind.com");
}
