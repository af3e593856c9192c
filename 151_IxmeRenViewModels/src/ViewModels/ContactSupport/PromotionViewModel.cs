using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.SettingsProviders.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Services.Support;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.ContactSupport;

/// <summary>
/// The promotion page: the user who told others about the program writes where to send the offer (a free licence),
/// and the letter goes to support like a support letter, under the promotion subject.
/// </summary>
public class PromotionViewModel : ViewModelBase
{
    private readonly SupportLetterSender _letterSender;
    private string _email = string.Empty;
    private string _letterBody = string.Empty;
    private bool _isErrorVisible;
    private bool _isSendEnabled;

    /// <summary>
    /// The letters go through the mail server of the mail settings given, else of the embedded ones.
    /// </summary>
    public PromotionViewModel(MailSettings mailSettings = null)
    {
        _letterSender = new SupportLetterSender(mailSettings);
        CheckFormsCommand = ReactiveCommand.Create(() => { IsErrorVisible = !SupportLetterSender.IsEmail(Email); });
        SendCommand = ReactiveCommand.CreateFromTask(SendAsync, this.WhenAnyValue(x => x.IsSendEnabled));
    }

    public string Email
    {
        get => _email;
        set
        {
            this.RaiseAndSetIfChanged(ref _email, value ?? string.Empty);
            UpdateSendEnabled();
        }
    }

    public string LetterBody
    {
        get => _letterBody;
        set
        {
            this.RaiseAndSetIfChanged(ref _letterBody, value ?? string.Empty);
            UpdateSendEnabled();
        }
    }

    public bool IsErrorVisible
    {
        get => _isErrorVisible;
        set => this.RaiseAndSetIfChanged(ref _isErrorVisible, value);
    }

    /// <summary>
    /// True when the e-mail address is valid and the letter is written.
    /// </summary>
    public bool IsSendEnabled
    {
        get => _isSendEnabled;
        set => this.RaiseAndSetIfChanged(ref _isSendEnabled, value);
    }

    public ReactiveCommand<Unit, Unit> CheckFormsCommand { get; }

    public ReactiveCommand<Unit, Unit> SendCommand { get; }

    private void UpdateSendEnabled() =>
        IsSendEnabled = SupportLetterSender.IsEmail(Email) && !string.IsNullOrWhiteSpace(LetterBody);

    private async Task SendAsync()
    {
        try
        {
            await _letterSender.SendAsync(Email, LocalizationProvider.Localization.Strings.PromotionSubject, LetterBody,
                Array.Empty<string>());
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Promotion letter not sent");
            _ = MessageBox.ShowError(string.Format(LocalizationProvider.Localization.Strings["LetterNotSent"],
                exception.Message));
            return;
        }

        LetterBody = string.Empty;
        _ = MessageBox.ShowMessage(LocalizationProvider.Localization.Strings["LetterSent"]);
    }
}
