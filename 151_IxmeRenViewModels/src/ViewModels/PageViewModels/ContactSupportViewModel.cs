using System.Collections.ObjectModel;
using System.IO;
using System.Reactive;
using System.Text.RegularExpressions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.ContactSupport;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The contact support page: the letter form (e-mail, subject, text, attachments), the FAQ and the
/// support links. Sending the letter belongs to the support job.
/// </summary>
public class ContactSupportViewModel : SubmitHelpViewModel
{
    private static readonly Regex EmailRegex = new(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

    private string _emailAddress = string.Empty;
    private string _rawLetter = string.Empty;
    private SupportSubject _selectedSubject;
    private bool _emailErrorVisible;

    public ContactSupportViewModel()
    {
        CheckFormsCommand = ReactiveCommand.Create(CheckForms);
        SendLetter = ReactiveCommand.Create(() => { }, this.WhenAnyValue(x => x.CanSendLetter));
        AttachLogFile = ReactiveCommand.Create(() =>
        {
            if (File.Exists(Paths.LogFile))
            {
                AttachedFiles.Add(new AttachedFile(Paths.LogFile));
                this.RaisePropertyChanged(nameof(HasAttachedFiles));
            }
        });
        RemoveAttachedFile = ReactiveCommand.Create<AttachedFile>(file =>
        {
            AttachedFiles.Remove(file);
            this.RaisePropertyChanged(nameof(HasAttachedFiles));
        });
        OpenChangelog = ReactiveCommand.Create(() => IxmeRenConfig.ChangelogPage.OpenUrl());
        OpenDiscord = ReactiveCommand.Create(() => IxmeRenConfig.DiscordPage.OpenUrl());
        OpenFaq = ReactiveCommand.Create(() => IxmeRenConfig.FaqPage.OpenUrl());
        OpenTemplates = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("Report Examples Page"));
        NavigateToUrl = new NavigateToUrlCommand();
    }

    public string Title { get; set; } = string.Empty;

    public FaqViewModelBase FaqViewModel { get; } = new();

    public ObservableCollection<SupportSubject> Subjects { get; } = new();

    public SupportSubject SelectedSubject
    {
        get => _selectedSubject;
        set
        {
            SetProperty(ref _selectedSubject, value);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public string EmailAddress
    {
        get => _emailAddress;
        set
        {
            SetProperty(ref _emailAddress, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public string RawLetter
    {
        get => _rawLetter;
        set
        {
            SetProperty(ref _rawLetter, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public bool EmailErrorVisible
    {
        get => _emailErrorVisible;
        private set => SetProperty(ref _emailErrorVisible, value);
    }

    public bool CanSendLetter => EmailRegex.IsMatch(EmailAddress) && !string.IsNullOrWhiteSpace(RawLetter);

    public ObservableCollection<AttachedFile> AttachedFiles { get; } = new();

    public bool HasAttachedFiles => AttachedFiles.Count > 0;

    public string AttachFileTip { get; set; } = string.Empty;

    public NavigateToUrlCommand NavigateToUrl { get; }

    public ReactiveCommand<Unit, Unit> CheckFormsCommand { get; }
    public ReactiveCommand<Unit, Unit> SendLetter { get; }
    public ReactiveCommand<Unit, Unit> AttachLogFile { get; }
    public ReactiveCommand<AttachedFile, Unit> RemoveAttachedFile { get; }
    public ReactiveCommand<Unit, Unit> OpenChangelog { get; }
    public ReactiveCommand<Unit, Unit> OpenDiscord { get; }
    public ReactiveCommand<Unit, Unit> OpenFaq { get; }
    public ReactiveCommand<Unit, Unit> OpenTemplates { get; }

    private void CheckForms()
    {
        EmailErrorVisible = !EmailRegex.IsMatch(EmailAddress);
    }
}
