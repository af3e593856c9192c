using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Users;

/// <summary>
/// The signed-in user of a service as the side bar shows it; Logout is handed in by the service's section.
/// </summary>
public class UserInfoPanelModel : ViewModels.ViewModelBase
{
    private string _username = string.Empty;

    public string Username
    {
        get => _username;
        set { this.RaiseAndSetIfChanged(ref _username, value); this.RaisePropertyChanged(nameof(IsLogged)); }
    }

    public bool IsLogged => !string.IsNullOrEmpty(Username);

    public ReactiveCommand<Unit, Unit> Logout { get; set; }

}
