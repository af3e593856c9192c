using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.ContactSupport;

/// <summary>
/// The promotion page: the user writes about the program to get a free licence (logic: support issue).
/// </summary>
public class PromotionViewModel : ViewModelBase
{
    private string _email = string.Empty;
    private string _letterBody = string.Empty;
    private bool _isErrorVisible;
    private bool _isSendEnabled;

    public PromotionViewModel()
    {
        CheckFormsCommand = ReactiveCommand.Create(() => { });
        SendCommand = ReactiveCommand.Create(() => { });
    }

    public string Email
    {
        get => _email;
        set => this.RaiseAndSetIfChanged(ref _email, value);
    }

    public string LetterBody
    {
        get => _letterBody;
        set => this.RaiseAndSetIfChanged(ref _letterBody, value);
    }

    public bool IsErrorVisible
    {
        get => _isErrorVisible;
        set => this.RaiseAndSetIfChanged(ref _isErrorVisible, value);
    }

    public bool IsSendEnabled
    {
        get => _isSendEnabled;
        set => this.RaiseAndSetIfChanged(ref _isSendEnabled, value);
    }

    public ReactiveCommand<Unit, Unit> CheckFormsCommand { get; }

    public ReactiveCommand<Unit, Unit> SendCommand { get; }

}
