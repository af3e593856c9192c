using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.Shared.Consts;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.Navigation.Containers;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// The transfer: the section's transfer button keeps the selection and opens the destinations (TransferToPage);
/// picking one runs the transfer there. Without a full licence the trial notice comes first and the trial's limit
/// holds. Then the destination's sign-in where it needs one, its own page (an account, server, speaker or DJ
/// type: PrepareDestinationAsync), the playlists written to (new ones, named in the configurator when the settings
/// ask, or existing ones), the search and grading of each track, the match page when the settings ask to review,
/// the writing, and the result, which the history keeps. The main view's queue, progress and status follow it.
/// </summary>
public class TransferViewModel : ViewModelBase
{
    private readonly MainViewModel _main;
    private readonly HashSet<string> _finished = new();
    private SectionViewModelBase _source;
    private IReadOnlyList<IxmeRenWithTracksBase> _items = Array.Empty<IxmeRenWithTracksBase>();

    public TransferViewModel(MainViewModel mainViewModel, Func<Task> enterLicense)
    {
        _main = mainViewModel;
        TransferTrialModeVm = new TransferTrialModeViewModel(mainViewModel, enterLicense);
        PlaylistConfiguratorVm.OpenHelpCommand = ReactiveCommand.CreateFromTask(() =>
            MessageBox.ShowHelp(UiSettingOptionConsts.TransferPlaylistWithConfiguration));
        if (mainViewModel.TransferToVM != null)
        {
            mainViewModel.TransferToVM.Transfer = TransferAsync;
        }

        // The history of past transfers is read at the start; a retry runs here.
        var history = mainViewModel.ResultVM.ResultHistoryVm;
        history.Retry = RetryAsync;
        history.Load(Paths.TransferHistory, IsOn(SettingsOptionType.TurnOnRecentTransfersLoading),
            IsOn(SettingsOptionType.SaveRecentTransfersOnlyForLast24Hours));
        // The receipt's card holder: the program's user, by the licence's e-mail.
        mainViewModel.Account ??= new IxmeRenLogin(new User { Email = IxmeRenLogin.Email, Name = IxmeRenLogin.Email.Split('@')[0] });
    }

    public TransferSelectTargetPlaylistViewModel TransferSelectTargetPlaylistVm { get; } = new();

    public TransferPlaylistConfiguratorViewModel PlaylistConfiguratorVm { get; } = new();

    public TransferTrialModeViewModel TransferTrialModeVm { get; }

    /// <summary>
    /// The section whose selection the next transfer takes, and that selection.
    /// </summary>
    public SectionViewModelBase Source => _source;

    public IReadOnlyList<IxmeRenWithTracksBase> Items => _items;

    private static MainPageNavigationContainer Pages => GlobalContainer.NavigationContainer?.MainPage;

    /// <summary>
    /// The section's transfer button: keeps what is selected and opens the choice of the destination.
    /// </summary>
    public void ChooseDestination(SectionViewModelBase source, IReadOnlyList<IxmeRenWithTracksBase> items)
    {
        _source = source;
        _items = items ?? Array.Empty<IxmeRenWithTracksBase>();
        Pages?.TransferNavigation.NavigateToTransferToPage();
    }

    /// <summary>
    /// Transfers the kept selection to the destination picked on TransferToPage.
    /// </summary>
    public Task TransferAsync(SectionViewModelBase destination) =>
        RunAsync(new TransferJob(_source?.Name, _items, destination));

    /// <summary>
    /// Transfers again the tracks of a past transfer that were not found, to the playlist it wrote.
    /// </summary>
    public async Task RetryAsync(ResultHistoryEntry entry)
    {
        // The destination of that name among the sections, else among the destinations offered.
        var destination = _main.Sections.Concat(_main.TransferToVM?.ServicesGroups.SelectMany(x => x.Services) ?? Enumerable.Empty<SectionViewModelBase>())
            .FirstOrDefault(x => x.Name == entry.Destination);
        if (destination == null || entry.NotFound.Count == 0)
        {
            return;
        }

        var missed = new IxmeRenPlayList { Title = entry.Name, AllTracks = new(entry.NotFound.Select(x => x.ToTrack())) };
        var job = new TransferJob(entry.Source, new[] { missed }, destination)
        {
            IsRetry = true,
            TargetPlaylists = new[] { new IxmeRenPlayList { Id = entry.TargetId, Title = entry.TargetName, Url = entry.TargetUrl } }
        };

        await RunAsync(job);
    }

    /// <summary>
    /// Runs a transfer; true when it was written.
    /// </summary>
    public async Task<bool> RunAsync(TransferJob job)
    {
        // One transfer at a time (the main view's queue shows it).
        if (job.Destination == null || job.Items.Count == 0 || _main.IsBusy)
        {
            return false;
        }

        if (!job.IsRetry && _finished.Contains(job.Key))
        {
            _ = MessageBox.ShowMessage(TransferTexts.TransferAlreadyFinished);
            return false;
        }

        var tracker = ReadTracker();
        if (!IxmeRenLogin.LicenseInfo.IsFullLicense)
        {
            if (!await ConfirmTrialAsync(TransferTrialModeViewModel.TracksLeft(tracker, DateTime.Today)))
            {
                return false;
            }

            if (!IxmeRenLogin.LicenseInfo.IsFullLicense)
            {
                job.TrialTracksLeft = TransferTrialModeViewModel.TracksLeft(tracker, DateTime.Today);
            }
        }

        var task = new TaskQItem($"{job.SourceName} → {job.Destination.Name}: {string.Join(", ", job.Items.Select(x => x.Title))}")
        {
            State = TaskState.Running
        };
        _main.TaskQItems.Add(task);
        _main.IsBusy = true;
        _main.Progress = 0;
        using var cancellation = new CancellationTokenSource();
        using var cancelled = task.WhenAnyValue(x => x.State).Where(x => x == TaskState.Canceled).Subscribe(_ => cancellation.Cancel());
        job.Token = cancellation.Token;
        try
        {
            if (!await SignInAsync(job.Destination, job.Token) || !await job.Destination.PrepareDestinationAsync())
            {
                throw new OperationCanceledException();
            }

            if (job.IsRetry)
            {
                await FindRetryTargetAsync(job);
            }
            else if (job.TargetPlaylists == null && !await ChooseTargetsAsync(job))
            {
                throw new OperationCanceledException();
            }

            await SearchAsync(job, tracker);
            _main.StatusText = string.Empty;
            if (await IsOnAsync(SettingsOptionType.ReviewFoundSongs) && Pages != null &&
                !await _main.MatchVM.ReviewAsync(job, job.Token))
            {
                throw new OperationCanceledException();
            }

            _main.StatusText = CommandsTexts.TracksUploading;
            await WriteAsync(job);
            Finish(job, tracker);
            task.State = TaskState.Complete;
            return true;
        }
        catch (OperationCanceledException)
        {
            task.State = TaskState.Canceled;
            _main.StatusText = string.Empty;
            return false;
        }
        catch (Exception exception)
        {
            task.State = TaskState.Failed;
            _main.StatusText = exception.Message;
            _ = MessageBox.ShowError(exception.Message);
            return false;
        }
        finally
        {
            task.Progress = 1;
            _main.Progress = 0;
            _main.IsBusy = false;
        }
    }

    /// <summary>
    /// The trial notice: true when the user goes on with the trial (or entered a full licence). Where no window
    /// can open, the notice is left out and the trial's limit alone holds.
    /// </summary>
    private async Task<bool> ConfirmTrialAsync(int tracksLeft)
    {
        TransferTrialModeVm.Show(tracksLeft);
        var closed = OpenWindow("TransferTrialModeWindow");
        if (closed == null)
        {
            return true;
        }

        await closed;
        return TransferTrialModeVm.IsTransferConfirmed || IxmeRenLogin.LicenseInfo.IsFullLicense;
    }

    /// <summary>
    /// A destination that needs a sign-in shows it; the transfer waits until it is signed in (or cancelled).
    /// </summary>
    private async Task<bool> SignInAsync(SectionViewModelBase destination, CancellationToken token)
    {
        if (!destination.RequiresSignIn)
        {
            return true;
        }

        _main.StatusText = $"{LocalizationProvider.Localization.Texts.LogIn}: {destination.Name}";
        var logged = destination.ServiceInfo.WhenAnyValue(x => x.RegistrationState)
            .FirstAsync(x => x == RegistrationState.Logged).ToTask(token);
        var page = Pages?.CurrentKey;
        await destination.AddAccountCommand.Execute();
        await logged;
        _main.StatusText = string.Empty;
        // Back from the sign-in's page to where the transfer was started.
        if (Pages != null && Pages.CurrentKey != page)
        {
            Pages.NavigateBack();
        }

        return true;
    }

    /// <summary>
    /// The playlists written to: existing ones that the user picks, or a new one per item (named as the source's,
    /// or as the user names it in the configurator when the settings ask).
    /// </summary>
    private async Task<bool> ChooseTargetsAsync(TransferJob job)
    {
        var select = TransferSelectTargetPlaylistVm;
        select.Title = string.Format(LocalizationProvider.Localization.Transfer["SelectTargetTitle"], job.Destination.Name);
        select.Message = LocalizationProvider.Localization.Transfer["SelectTargetMessage"];
        // A destination that isn't searched (a file's playlists) lists its playlists without their tracks.
        select.IsTracksCountHidden = !job.Destination.CanSearch;
        var selection = select.SelectAsync(job.Destination, job.Destination.GetPlaylistsAsync);
        var closed = OpenWindow("TransferSelectTargetPlaylistWindow");
        if (closed != null)
        {
            await Task.WhenAny(selection, closed);
            if (!selection.IsCompleted)
            {
                select.CancelCommand.Execute().Subscribe();
            }

            var chosen = await selection;
            if (chosen == null)
            {
                return false;
            }

            if (chosen.Count > 0)
            {
                job.TargetPlaylists = chosen;
                return true;
            }
        }

        var withDescription = await IsOnAsync(SettingsOptionType.TransferPlaylistDescription);
        var configure = await IsOnAsync(SettingsOptionType.TransferPlaylistWithConfiguration);
        foreach (var item in job.Items)
        {
            item.Description = withDescription ? item.Source.Description ?? string.Empty : string.Empty;
            if (!configure)
            {
                continue;
            }

            var playlist = new IxmeRenPlayList { Title = item.Title, Description = item.Description };
            var confirmed = PlaylistConfiguratorVm.ConfigureAsync(playlist);
            var configuratorClosed = OpenWindow("TransferPlaylistConfiguratorWindow");
            if (configuratorClosed == null)
            {
                PlaylistConfiguratorVm.ConfirmTransfer();
            }
            else
            {
                await Task.WhenAny(confirmed, configuratorClosed);
                PlaylistConfiguratorVm.CancelTransfer();
            }

            if (!await confirmed)
            {
                return false;
            }

            item.Title = string.IsNullOrWhiteSpace(playlist.Title) ? item.Title : playlist.Title;
            item.Description = playlist.Description ?? string.Empty;
        }

        return true;
    }

    /// <summary>
    /// A retry writes into the playlist that the transfer wrote (by its id, else its title); when the destination
    /// no longer has it, into a new one of its title.
    /// </summary>
    private static async Task FindRetryTargetAsync(TransferJob job)
    {
        var target = job.TargetPlaylists?.FirstOrDefault();
        if (target == null)
        {
            return;
        }

        var playlists = (await job.Destination.GetPlaylistsAsync(job.Token)).ToList();
        var found = playlists.FirstOrDefault(x => !string.IsNullOrEmpty(x.Id) && x.Id == target.Id) ??
                    playlists.FirstOrDefault(x => x.Title == target.Title);
        job.TargetPlaylists = found == null ? null : new[] { found };
        foreach (var item in job.Items.Where(_ => !string.IsNullOrEmpty(target.Title)))
        {
            item.Title = target.Title;
        }
    }

    /// <summary>
    /// Searches every track of the items at the destination (the ignored ones are not searched, nor those beyond
    /// the trial's limit) and grades what it finds.
    /// </summary>
    private async Task SearchAsync(TransferJob job, Tracker tracker)
    {
        job.Search = new TransferSearch(job.Destination, _main.SettingsVM, _main.SettingsVM);
        var ignored = new IgnoredTracksList(Paths.IgnoredTracks);
        var total = Math.Max(1, job.Items.Sum(x => x.Source.AllTracks.Count));
        var done = 0;
        var searched = 0;
        try
        {
            foreach (var item in job.Items)
            {
                foreach (var track in item.Source.AllTracks.ToList())
                {
                    job.Token.ThrowIfCancellationRequested();
                    _main.Progress = (double)++done / total;
                    if (ignored.Contains(track))
                    {
                        item.Results.Add(new TrackMatchResult(track) { IsIgnored = true });
                        continue;
                    }

                    if (job.TrialTracksLeft <= searched)
                    {
                        job.TrialSkipped++;
                        continue;
                    }

                    searched++;
                    _main.StatusText = $"{LocalizationProvider.Localization.Texts.Search} {done}/{total}: {track.Title} - {track.Artist}";
                    item.Results.Add(await job.Search.SearchAsync(track, job.Token));
                }
            }
        }
        finally
        {
            if (job.TrialTracksLeft != null)
            {
                TransferTrialModeViewModel.Count(tracker, DateTime.Today, searched);
                DataReadWriter.Save(Paths.TransferTracker, tracker);
            }
        }
    }

    /// <summary>
    /// Writes the accepted tracks of each item into its playlist: a new one made now (none when no track is
    /// accepted), or the ones picked. The tracks that the destination doesn't take are kept as failed.
    /// </summary>
    private async Task WriteAsync(TransferJob job)
    {
        var lowest = SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory;
        var noDuplicates = await IsOnAsync(SettingsOptionType.DoNotCreateDuplicates);
        var errors = new List<string>();
        foreach (var item in job.Items)
        {
            job.Token.ThrowIfCancellationRequested();
            var accepted = item.Results.Where(x => x.IsAccepted(lowest)).ToList();
            if (noDuplicates)
            {
                accepted = accepted.GroupBy(x => string.IsNullOrEmpty(x.FoundTrack.Id) ? (object)x : x.FoundTrack.Id)
                    .Select(x => x.First()).ToList();
            }

            if (accepted.Count == 0 && job.TargetPlaylists == null)
            {
                // No playlist is made for nothing.
                continue;
            }

            try
            {
                var targets = job.TargetPlaylists ?? new[]
                {
                    await job.Destination.CreatePlaylistAsync(item.Title, item.Description, job.Token)
                };
                item.Target = targets[0];
                foreach (var target in targets)
                {
                    var tracks = accepted.Where(x => !noDuplicates || job.TargetPlaylists == null ||
                                                     target.AllTracks.All(t => t.Id != x.FoundTrack.Id || string.IsNullOrEmpty(t.Id)))
                        .Select(x => x.FoundTrack).ToList();
                    await job.Destination.AddTracksToPlaylistAsync(target, tracks, job.Token);
                }
            }
            catch (Exception exception) when (exception is not OperationCanceledException)
            {
                item.Failed.AddRange(accepted);
                errors.Add($"{item.Title}: {exception.Message}");
            }
        }

        if (errors.Count > 0)
        {
            _ = MessageBox.ShowError(string.Join(Environment.NewLine, errors));
        }
    }

    /// <summary>
    /// The end of a transfer: its result shown and kept in the history, the tracker's counts, the status.
    /// </summary>
    private void Finish(TransferJob job, Tracker tracker)
    {
        var lowest = SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory;
        var entries = job.Items.Select(item => new ResultHistoryEntry
        {
            Name = item.Source.Title,
            Source = job.SourceName,
            Destination = job.Destination.Name,
            TargetName = item.Target?.Title ?? string.Empty,
            TargetId = item.Target?.Id ?? string.Empty,
            TargetUrl = item.Target?.Url ?? string.Empty,
            Date = DateTime.UtcNow,
            Found = item.Results.Where(x => x.IsAccepted(lowest) && !item.Failed.Contains(x))
                .Select(x => ResultTrack.From(x.DesiredTrack, x.FoundTrack)).ToList(),
            NotFound = item.Results.Where(x => !x.IsFound && !x.IsIgnored && !x.IsRemoved)
                .Select(x => ResultTrack.From(x.DesiredTrack)).ToList(),
            Ignored = item.Results.Where(x => x.IsIgnored || x.IsRemoved || x.IsFound && !x.IsAccepted(lowest))
                .Select(x => ResultTrack.From(x.DesiredTrack, x.FoundTrack)).ToList(),
            Failed = item.Failed.Select(x => ResultTrack.From(x.DesiredTrack, x.FoundTrack)).ToList()
        }).ToList();

        var found = entries.Sum(x => x.Found.Count);
        tracker.TransfersCount++;
        tracker.TransferredTracksCount += found;
        tracker.TracksByService[job.Destination.Name] = tracker.TracksByService.GetValueOrDefault(job.Destination.Name) + found;
        DataReadWriter.Save(Paths.TransferTracker, tracker);

        _main.ResultVM.ResultHistoryVm.Add(entries);
        _main.ResultVM.Show(entries);
        _main.ResultVM.IsTemplateTipVisible = true;
        _finished.Add(job.Key);
        _main.StatusText = string.Format(LocalizationProvider.Localization.Transfer["Done"], found, job.Results.Count() + job.TrialSkipped) +
                           (job.TrialSkipped > 0
                               ? " " + string.Format(LocalizationProvider.Localization.Transfer["TrialLimitReached"], job.TrialSkipped,
                                   TransferTrialModeViewModel.TracksPerDay)
                               : string.Empty);
        Pages?.PagesNavigation.NavigateTo("ResultPage");
    }

    private static Tracker ReadTracker() => Paths.TransferTracker.CreateOrReadJson(new Tracker()).Data ?? new Tracker();

    private bool IsOn(SettingsOptionType option) => _main.SettingsVM?.IsSettingOptionRequiredAsync(option).GetAwaiter().GetResult() ?? false;

    private Task<bool> IsOnAsync(SettingsOptionType option) => _main.SettingsVM.IsSettingOptionRequiredAsync(option);

    /// <summary>
    /// Opens a window of the main view; its task ends when it closes. Null where no window can open.
    /// </summary>
    private static Task OpenWindow(string key) => Pages?.CommonNavigation.OpenWindowAsync(key);
}
