using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Templates.LoginPage;

/// <summary>
/// The Discogs sign-in form: its help (how to get a personal token).
/// </summary>
public class DiscogsControlViewModel : ViewModelBase
{
    public DiscogsControlViewModel()
    {
        Command_Help = Help.OpenUrlCommand;
    }

    public HelpViewModel Help { get; } = new();

    public ReactiveCommand<string, Unit> Command_Help { get; }

}
