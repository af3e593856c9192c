/*
 * Holds the contact-support form: localized subjects, the e-mail, subject and text fields, a list
 * of attachments, and the commands behind the page's buttons. Each of the three field setters
 * re-raises CanSendLetter, and the send command watches that property through WhenAnyValue to
 * enable or disable itself. SendLetterAsync passes the fields and the attachment paths to
 * SupportLetterSender. If sending fails, it logs the error, shows it and leaves the form
 * untouched. If it succeeds, it clears the text and attachments but keeps the e-mail and subject.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.SettingsProviders.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Support;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.ContactSupport;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The contact support page: the letter form (e-mail, subject, text, attachments) that is sent to support by
/// e-mail, the FAQ and the support links.
/// </summary>
public class ContactSupportViewModel : SubmitHelpViewModel
{
    /// <summary>
    /// Localization keys for the subjects; their order here is the order of the Subjects list.
    /// </summary>
    private static readonly string[] SubjectKeys =
    {
        "SupportSubjectTransfer", "SupportSubjectSignIn", "SupportSubjectLicense", "SupportSubjectAutoSync",
        "SupportSubjectSuggestion", "SupportSubjectOther"
    };

    private readonly SupportLetterSender _letterSender;
    private string _emailAddress = string.Empty;
    private string _rawLetter = string.Empty;
    private SupportSubject _selectedSubject;
    private bool _emailErrorVisible;

    /// <summary>
    /// The letters go through the mail server of the mail settings given, else of the embedded ones.
    /// </summary>
    public ContactSupportViewModel(MailSettings mailSettings = null)
    {
        // Passing null mail settings is allowed; the sender receives them as given.
        _letterSender = new SupportLetterSender(mailSettings);
        foreach (var key in SubjectKeys)
        {
            // Each title is looked up once, when the view model is built.
            Subjects.Add(new SupportSubject(LocalizationProvider.Localization.Strings[key]));
        }

        CheckFormsCommand = ReactiveCommand.Create(CheckForms);
        // The second argument is the command's can-execute stream, so the send button is disabled
        // whenever CanSendLetter is false.
        SendLetter = ReactiveCommand.CreateFromTask(SendLetterAsync, this.WhenAnyValue(x => x.CanSendLetter));
        AttachLogFile = ReactiveCommand.Create(() =>
        {
            // If the log file is missing, the press does nothing. There is no duplicate check, so
            // pressing twice adds two entries with the same path.
            if (File.Exists(Paths.LogFile))
            {
                AttachedFiles.Add(new AttachedFile(Paths.LogFile));
                // HasAttachedFiles is computed from the collection's count, so it has to be raised
                // by hand after every change to AttachedFiles.
                this.RaisePropertyChanged(nameof(HasAttachedFiles));
            }
        });
        RemoveAttachedFile = ReactiveCommand.Create<AttachedFile>(file =>
        {
            // Removing a file that is not in the list leaves the collection unchanged.
            AttachedFiles.Remove(file);
            this.RaisePropertyChanged(nameof(HasAttachedFiles));
        });
        OpenChangelog = ReactiveCommand.Create(() => IxmeRenConfig.ChangelogPage.OpenUrl());
        OpenDiscord = ReactiveCommand.Create(() => IxmeRenConfig.DiscordPage.OpenUrl());
        // Navigates by page key; the null-conditional calls make this a no-op when there is no
        // navigation container or main page.
        OpenFaq = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("Support FAQ"));
        OpenTemplates = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("Report Examples Page"));
        NavigateToUrl = new NavigateToUrlCommand();
    }

    public string Title { get; set; } = string.Empty;

    /// <summary>
    /// The support FAQ ("Support FAQ"): the help pages shown with this view model or its FAQ's, each asked by its
    /// header.
    /// </summary>
    public FaqViewModelBase FaqViewModel { get; } = new(SupportFaqItems());

    public ObservableCollection<SupportSubject> Subjects { get; } = new();

    public SupportSubject SelectedSubject
    {
        get => _selectedSubject;
        set
        {
            // CanSendLetter is raised on every set, even an unchanged one, so the send command's
            // can-execute state stays current.
            SetProperty(ref _selectedSubject, value);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public string EmailAddress
    {
        get => _emailAddress;
        set
        {
            // A null value is stored as empty, so the getter never returns null.
            SetProperty(ref _emailAddress, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public string RawLetter
    {
        get => _rawLetter;
        set
        {
            // Same null-to-empty rule as EmailAddress; CanSendLetter then treats an empty or
            // whitespace-only text as missing.
            SetProperty(ref _rawLetter, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(CanSendLetter));
        }
    }

    public bool EmailErrorVisible
    {
        get => _emailErrorVisible;
        // Only CheckForms sets this, so the error appears only when the form check is requested,
        // not while the user types.
        private set => SetProperty(ref _emailErrorVisible, value);
    }

    /// <summary>
    /// The e-mail address, the subject and the text are required.
    /// </summary>
    public bool CanSendLetter => SupportLetterSender.IsEmail(EmailAddress) && SelectedSubject != null &&
                                 !string.IsNullOrWhiteSpace(RawLetter);

    public ObservableCollection<AttachedFile> AttachedFiles { get; } = new();

    /// <summary>
    /// Raises no change notification itself; it depends on the commands and SendLetterAsync raising
    /// it.
    /// </summary>
    public bool HasAttachedFiles => AttachedFiles.Count > 0;

    /// <summary>
    /// The tip on attaching the program's log file, which tells where it is.
    /// </summary>
    public string AttachFileTip => string.Format(LocalizationProvider.Localization.Strings["AttachLogFileTip"], Paths.LogFile);

    public NavigateToUrlCommand NavigateToUrl { get; }

    public ReactiveCommand<Unit, Unit> CheckFormsCommand { get; }
    public ReactiveCommand<Unit, Unit> SendLetter { get; }
    public ReactiveCommand<Unit, Unit> AttachLogFile { get; }
    public ReactiveCommand<AttachedFile, Unit> RemoveAttachedFile { get; }
    public ReactiveCommand<Unit, Unit> OpenChangelog { get; }
    public ReactiveCommand<Unit, Unit> OpenDiscord { get; }
    public ReactiveCommand<Unit, Unit> OpenFaq { get; }
    public ReactiveCommand<Unit, Unit> OpenTemplates { get; }

    /// <summary>
    /// Pairs each FAQ header with the page key it opens. Some headers are built by appending a
    /// service name to a shared prefix, for example the DJ-library prefix followed by "Rekordbox?".
    /// </summary>
    private static IEnumerable<FaqItemViewModel> SupportFaqItems()
    {
        var texts = LocalizationProvider.Localization;
        return new[]
        {
            new FaqItemViewModel(texts.Localization.ProblemPageHeader, "Support Problem Page"),
            new FaqItemViewModel(texts.Strings.SubmitHelpPageHeader, "Submit Help Page"),
            new FaqItemViewModel(texts.Localization.AboutSupportTitle, "Support Help"),
            new FaqItemViewModel(texts.Strings.FindLogFileHeader, "FindLogFilePage"),
            new FaqItemViewModel(texts.Strings.FullVersionHeader, "FullVersionPage"),
            new FaqItemViewModel(texts.Resources.VideoTutorialHeader, "VideoTutorialPage"),
            new FaqItemViewModel(texts.Strings.MatchHelpHeader, "MatchHelpPage"),
            new FaqItemViewModel(texts.Resources.ResultHelpTitle, "ResultHelpPage"),
            new FaqItemViewModel(texts.Strings.AutoSyncHelpHeader, "AutoSyncHelpPage"),
            new FaqItemViewModel(texts.Current.GetCsvHelpHeader, "GetCsv Help Page"),
            new FaqItemViewModel(texts.Strings.ShazamLoginHelpHeader, "How To Login Into Shazam Help Page"),
            new FaqItemViewModel(texts.Current.TroubleshootingHelpPageTitle, "SpotifyTroubleshootingHelpPage"),
            new FaqItemViewModel(texts.HelpPages.AppleMusicFaqHeader, "AppleMusicFaqPage"),
            new FaqItemViewModel(texts.HelpPages.YoutubeMusicHelpHeader, "YoutubeMusicHelpPage"),
            new FaqItemViewModel(texts.Strings.AmazonPrimeHelpHeader, "AmazonPrimeHelpPage"),
            new FaqItemViewModel(texts.Strings.ItunesToXmlHelpHeader, "ItunestoXMLHelpPage"),
            new FaqItemViewModel(texts.Strings.MediaMonkeyHelpHeader, "MediaMonkeyHelpPage"),
            new FaqItemViewModel(texts.Localization.HelpDjucedTidalConnectHeader, "TidalHelpPage"),
            new FaqItemViewModel(texts.Resources.PlexHelpTitle, "PlexHelpPage"),
            new FaqItemViewModel(texts.Localization.HowTransferDjLibraryHelpHeader, "TransferDjLibrary"),
            new FaqItemViewModel(texts.TransferDjLibrary + "Rekordbox?", "TransferDjLibraryToRekordboxHelp"),
            new FaqItemViewModel(texts.TransferDjLibrary + "Traktor?", "TransferDjLibraryToTraktorHelp"),
            new FaqItemViewModel(texts.HelpPages.TransferToDjHeader + "Rekordbox?", "TransferPlaylistsToRekordboxHelp"),
            new FaqItemViewModel(texts.HelpPages.TransferToDjHeader + "Traktor?", "TransferPlaylistsToTraktorHelp"),
            new FaqItemViewModel(texts.HelpPages.TransferToDjHeader + "Djay Pro?", "TransferPlaylistsToDjayProHelp")
        };
    }

    private void CheckForms()
    {
        // This only toggles the error marker; sending is gated separately by CanSendLetter.
        EmailErrorVisible = !SupportLetterSender.IsEmail(EmailAddress);
    }

    /// <summary>
    /// Sends the letter with its attachments under the chosen subject; on success the text and the attachments are
    /// cleared and the user is told, else the error is shown.
    /// </summary>
    private async Task SendLetterAsync()
    {
        try
        {
            // SelectedSubject is non-null here because the command runs only while CanSendLetter
            // holds. The attachment paths are copied into a list before the send starts.
            await _letterSender.SendAsync(EmailAddress, SelectedSubject.Title, RawLetter,
                AttachedFiles.Select(x => x.Path).ToList());
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Support letter not sent");
            // The message box is not awaited, so the command finishes without waiting for the
            // dialog to close.
            _ = MessageBox.ShowError(string.Format(LocalizationProvider.Localization.Strings["LetterNotSent"],
                exception.Message));
            // Returning early keeps the text and attachments, so the user can try again without
            // retyping.
            return;
        }

        IxmeRenLogger.Logger.LogInfo("Support letter sent");
        // Clearing the text makes CanSendLetter false, which disables sending until new text is
        // entered; the e-mail and subject are kept for the next letter.
        RawLetter = string.Empty;
        AttachedFiles.Clear();
        this.RaisePropertyChanged(nameof(HasAttachedFiles));
        _ = MessageBox.ShowMessage(LocalizationProvider.Localization.Strings["LetterSent"]);
    }
}
