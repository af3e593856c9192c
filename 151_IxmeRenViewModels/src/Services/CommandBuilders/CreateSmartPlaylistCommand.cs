/*
 * Drives one section's smart playlist dialog. Each rule gets its own artist, playlist, track and
 * genre filter builders, whose options come from the cached library. LoadLibraryAsync replaces
 * that cache and refreshes every rule. CreateAsync validates the rules and filters the cached
 * tracks through MatchingTracks. It then creates the playlist in the section, adds the tracks and
 * reloads the section's tabs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.SmartPlaylistFilters;
using IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Commands;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.CommandBuilders;

/// <summary>
/// The create-smart-playlist dialog of a section: rules over the user's library there (artist, playlist, track,
/// genre; their values picked from the library), all or any of which a track must match. Creating makes a
/// playlist of the matching tracks in the section.
/// </summary>
public class CreateSmartPlaylistCommand : CommandDialogViewModelBase, ICreateSmartPlaylistCommand
{
    private readonly SectionViewModelBase _section;
    private LogicMatchingRule _selectedService = LogicMatchingRule.AllRules;
    /// <summary>
    /// Starts empty, so rules added before LoadLibraryAsync finishes still get options. Until the
    /// load finishes, MatchingTracks finds no tracks.
    /// </summary>
    private SmartPlaylistLibrary _library = new(Array.Empty<IxmeRenPlayList>(), Array.Empty<IxmeRenTrack>());

    public CreateSmartPlaylistCommand(SectionViewModelBase section)
    {
        _section = section;
        AddRuleCommand = ReactiveCommand.Create(AddRule);
        RemoveRuleCommand = ReactiveCommand.Create<SmartPlaylistRule>(rule => Rules.Remove(rule));
        CreateCommand = ReactiveCommand.CreateFromTask(CreateAsync);
        HelpCommand = ReactiveCommand.Create(() => { _ = MessageBox.ShowHelp(CommandsTexts.SmartPlaylistHelp); });
        CancelCommand = ReactiveCommand.Create(() => { });
        AddRule();
    }

    /// <summary>
    /// Whether a track must match all the rules or any one.
    /// </summary>
    public IEnumerable<LogicMatchingRule> Services { get; } = new[] { LogicMatchingRule.AllRules, LogicMatchingRule.AnyRule };

    public LogicMatchingRule SelectedService
    {
        get => _selectedService;
        set => SetProperty(ref _selectedService, value);
    }

    public ObservableCollection<SmartPlaylistRule> Rules { get; } = new();

    public ICommand AddRuleCommand { get; }

    public ICommand RemoveRuleCommand { get; }

    public ICommand CreateCommand { get; }

    public ICommand HelpCommand { get; }

    /// <summary>
    /// Reads the user's library in the section: the rules' values are picked from it.
    /// </summary>
    public async Task LoadLibraryAsync(CancellationToken token = default)
    {
        var (playlists, tracks) = await _section.GetLibraryAsync(token);
        _library = new SmartPlaylistLibrary(playlists, tracks);
        // Rules added earlier were given the old library's options. Every builder of every rule is
        // refreshed, not only the selected one.
        foreach (var filter in Rules.SelectMany(x => x.Filters))
        {
            filter.SetOptions(_library);
        }
    }

    /// <summary>
    /// The library's tracks that the rules take.
    /// </summary>
    public IReadOnlyList<IxmeRenTrack> MatchingTracks()
    {
        // Only each rule's selected builder counts. With AllRules a track must match every filter;
        // with AnyRule one match is enough. With no rules, All is true for every track and Any is
        // false for every track.
        var filters = Rules.Select(x => x.SelectedFilterBuilder).ToList();
        return _library.Tracks.Where(track => SelectedService == LogicMatchingRule.AllRules
            ? filters.All(x => x.Matches(track, _library))
            : filters.Any(x => x.Matches(track, _library))).ToList();
    }

    private void AddRule()
    {
        var rule = new SmartPlaylistRule(new FilterBuilderBase[]
        {
            new ArtistFilterBuilder(), new PlaylistFilterBuilder(), new TrackFilterBuilder(), new GenreFilterBuilder()
        });
        foreach (var filter in rule.Filters)
        {
            filter.SetOptions(_library);
        }

        Rules.Add(rule);
    }

    private async Task CreateAsync()
    {
        // A rule with no selected builder also fails this null-conditional check, so every rule
        // needs a builder whose IsValid is true. This also keeps the description below from
        // reading a null builder.
        if (Rules.Count == 0 || Rules.Any(x => x.SelectedFilterBuilder?.IsValid != true))
        {
            _ = MessageBox.ShowWarning(CommandsTexts.SmartPlaylistRulesNotValid);
            return;
        }

        var tracks = MatchingTracks();
        if (tracks.Count == 0)
        {
            _ = MessageBox.ShowWarning(CommandsTexts.SmartPlaylistResultIsEmpty);
            return;
        }

        // The title is "Smart Playlist" followed by year-month-day and hours.minutes of local
        // time, with a dot rather than a colon between the hour and minute.
        var title = $"Smart Playlist {DateTime.Now:yyyy-MM-dd HH.mm}";
        _section.IsLoading = true;
        try
        {
            // The description joins each rule's filter name, mode and value, with commas between
            // rules. The calls take CancellationToken.None. An exception from any step skips the
            // rest and is shown as an error.
            var playlist = await _section.CreatePlaylistAsync(title,
                string.Join(", ", Rules.Select(x => $"{x.SelectedFilterBuilder.FilterName} {x.SelectedFilterBuilder.LogicMode} {x.SelectedFilterBuilder.Value}")),
                CancellationToken.None);
            await _section.AddTracksToPlaylistAsync(playlist, tracks, CancellationToken.None);
            await _section.ReloadTabsAsync();
            _ = MessageBox.ShowMessage(CommandsTexts.SmartPlaylistCreatedMessage(title));
        }
        catch (Exception exception)
        {
            _ = MessageBox.ShowError(CommandsTexts.SmartPlaylistError + Environment.NewLine + exception.Message);
        }
        finally
        {
            // Runs on both success and failure, so the section's loading state is always cleared.
            _section.IsLoading = false;
        }
    }
}
