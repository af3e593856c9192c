using IxmeRen.ViewModels.Services.Settings.SpecificOptions;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How exported files are named and placed: the folder format from the track's fields.
/// </summary>
public class FileSettingsTab : SettingsTab
{
    private string _firstPathFormatItem = "Artist";
    private string _secondPathFormatItem = "Album";

    public BoolOption PathFormatOption { get; } = new();

    public IReadOnlyList<string> PathFormatItems { get; } = new[] { "Artist", "Album", "Genre", "Year" };

    public string FirstPathFormatItem
    {
        get => _firstPathFormatItem;
        set => this.RaiseAndSetIfChanged(ref _firstPathFormatItem, value);
    }

    public string SecondPathFormatItem
    {
        get => _secondPathFormatItem;
        set => this.RaiseAndSetIfChanged(ref _secondPathFormatItem, value);
    }

    public bool IsPathFormatVisible => PathFormatOption.Checked;
}
