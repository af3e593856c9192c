namespace IxmeRen.Lib.LiveOne.Model;

/// <summary>
/// What the sign-in page leaves: the user's access token and the site's cookie string.
/// </summary>
public class LiveOneCreds
{
    public LiveOneUser User { get; set; }
    public string Cookies { get; set; }
}

public class LiveOneUser
{
    public string AccessToken { get; set; }
}
