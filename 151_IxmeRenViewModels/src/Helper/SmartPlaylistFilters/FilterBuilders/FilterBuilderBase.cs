using System;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;

/// <summary>
/// One kind of smart playlist rule (artist, playlist, track, genre): the comparison modes it
/// offers, the chosen one, and the value compared against. With options the value is picked from
/// them, otherwise typed. A track matches when one of its values (of the rule's kind) compares as the mode
/// says with the rule's value, ignoring case: "is" and "not" compare whole values, "contains" and "not
/// contains" parts of them, "starts with" and "ends with" their starts and ends.
/// </summary>
public abstract class FilterBuilderBase : ReactiveObject
{
    private const string ComboBoxStatus = "ComboBox";
    private const string TextBoxStatus = "TextBox";

    private int _selectedLogicMode;
    private string _value;
    private IReadOnlyList<string> _availableOptions = new List<string>();

    /// <summary>
    /// Name the window localizes: "Artist", "Playlist", "Track" or "Genre".
    /// </summary>
    public abstract string FilterName { get; }

    public virtual IReadOnlyList<LogicFilterMode> AvailableLogicModes { get; } = new[]
    {
        LogicFilterMode.Is, LogicFilterMode.IsNot, LogicFilterMode.Contains,
        LogicFilterMode.NotContains, LogicFilterMode.StartsWith, LogicFilterMode.EndsWith
    };

    /// <summary>
    /// Index into <see cref="AvailableLogicModes"/>.
    /// </summary>
    public int SelectedLogicMode
    {
        get => _selectedLogicMode;
        set => this.RaiseAndSetIfChanged(ref _selectedLogicMode, value);
    }

    public IReadOnlyList<string> AvailableOptions
    {
        get => _availableOptions;
        set
        {
            this.RaiseAndSetIfChanged(ref _availableOptions, value ?? new List<string>());
            this.RaisePropertyChanged(nameof(Status));
        }
    }

    public string Value
    {
        get => _value;
        set => this.RaiseAndSetIfChanged(ref _value, value);
    }

    /// <summary>
    /// Style class that picks the value editor: a combo box over the options, or a text box.
    /// </summary>
    public string Status => AvailableOptions.Count > 0 ? ComboBoxStatus : TextBoxStatus;

    public LogicFilterMode LogicMode => AvailableLogicModes[Math.Clamp(SelectedLogicMode, 0, AvailableLogicModes.Count - 1)];

    /// <summary>
    /// True when the rule has a value to compare with.
    /// </summary>
    public bool IsValid => !string.IsNullOrWhiteSpace(Value);

    /// <summary>
    /// The track's values of the rule's kind (its artists, the titles of its playlists, ...).
    /// </summary>
    public abstract IEnumerable<string> ValuesOf(IxmeRenTrack track, SmartPlaylistLibrary library);

    /// <summary>
    /// The values of the rule's kind in the library, each once, in order: what the rule's value is picked from.
    /// </summary>
    public void SetOptions(SmartPlaylistLibrary library) => AvailableOptions = library.Tracks
        .SelectMany(x => ValuesOf(x, library)).Where(x => !string.IsNullOrWhiteSpace(x))
        .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();

    public virtual bool Matches(IxmeRenTrack track, SmartPlaylistLibrary library)
    {
        var value = Value?.Trim() ?? string.Empty;
        var values = ValuesOf(track, library).Select(x => x?.Trim() ?? string.Empty).ToList();
        return LogicMode switch
        {
            LogicFilterMode.Is => values.Any(x => Same(x, value)),
            LogicFilterMode.IsNot => !values.Any(x => Same(x, value)),
            LogicFilterMode.Contains => values.Any(x => x.Contains(value, StringComparison.OrdinalIgnoreCase)),
            LogicFilterMode.NotContains => !values.Any(x => x.Contains(value, StringComparison.OrdinalIgnoreCase)),
            LogicFilterMode.StartsWith => values.Any(x => x.StartsWith(value, StringComparison.OrdinalIgnoreCase)),
            _ => values.Any(x => x.EndsWith(value, StringComparison.OrdinalIgnoreCase))
        };
    }

    protected static bool Same(string first, string second) => string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
}
