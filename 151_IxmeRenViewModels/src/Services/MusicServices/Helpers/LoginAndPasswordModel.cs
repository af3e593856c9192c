namespace IxmeRen.ViewModels.Services.MusicServices.Helpers;

/// <summary>
/// The login and password that a sign-in form took.
/// </summary>
public class LoginAndPasswordModel
{
    public LoginAndPasswordModel(string login, string password)
    {
        Login = login;
        Password = password;
    }

    public string Login { get; }

    public string Password { get; }
}
