/*
 * Login body shape: the constructor nests the given email and password inside a User object held
 * by the User property.
 */
namespace IxmeRen.Lib.Jango.Models.RequestModel;

public class LoginRequestModel
{
    public LoginRequestModel(string login, string password)
    {
        User = new User { Email = login, Password = password };
    }

    public User User { get; set; }
}

public class User
{
    public string? Email { get; set; }

    public string? Password { get; set; }
}
