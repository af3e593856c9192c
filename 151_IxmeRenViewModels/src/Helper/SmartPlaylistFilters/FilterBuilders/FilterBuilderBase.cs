using System.Collections.Generic;
using IxmeRen.ViewModels.Enum;
using ReactiveUI;

namespace IxmeRen.ViewModels.Helper.SmartPlaylistFilters.FilterBuilders;

/// <summary>
/// One kind of smart playlist rule (artist, playlist, track, genre): the comparison modes it
/// offers, the chosen one, and the value compared against. With options the value is picked from
/// them, otherwise typed.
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
}
