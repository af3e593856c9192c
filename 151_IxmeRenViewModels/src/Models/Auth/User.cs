using ReactiveUI;

namespace IxmeRen.ViewModels.Models.Auth;

/// <summary>
/// The program's user: the e-mail and licence key that the sign-in takes.
/// </summary>
public class User : ReactiveObject
{
    private string _email = string.Empty;
    private string _key = string.Empty;

    public string Email
    {
        get => _email;
        set => this.RaiseAndSetIfChanged(ref _email, value ?? string.Empty);
    }

    public string Name { get; set; } = string.Empty;

    public string Key
    {
        get => _key;
        set => this.RaiseAndSetIfChanged(ref _key, value ?? string.Empty);
    }

    public string LicenseKey
    {
        get => Key;
        set
        {
            Key = value;
            this.RaisePropertyChanged();
        }
    }
}
