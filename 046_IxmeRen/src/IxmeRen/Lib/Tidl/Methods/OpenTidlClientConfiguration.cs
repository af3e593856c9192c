using IxmeRen.Lib.Tidl.Models.Oauth2;
using IxmeRen.Lib.Tidl.Models.User;

namespace IxmeRen.Lib.Tidl.Methods;

/// <summary>
/// The credentials a client signs its requests with and the user they belong to.
/// </summary>
public class OpenTidlClientConfiguration
{
    public OpenTidlClientConfiguration(Credentials credentials)
    {
        Credentials = credentials;
    }

    public Credentials Credentials { get; }

    public TidalUser User { get; set; }
}
