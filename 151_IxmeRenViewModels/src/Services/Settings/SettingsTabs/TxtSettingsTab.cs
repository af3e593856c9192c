/*
 * Holds the TXT line format: three chosen field names, in order, picked from Title, Artist and
 * Album. SettingsViewModel saves them as TxtFormatItems and fills them back on load.
 */
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How TXT files are read and written: the order of the fields of a line.
/// </summary>
public class TxtSettingsTab : SettingsTab
{
    /// <summary>
    /// These defaults follow SavedSettings' TxtFormatItems order (Artist, Title, Album), not the
    /// order of the choices list.
    /// </summary>
    private string _firstTxtFormatItem = "Artist";
    private string _secondTxtFormatItem = "Title";
    private string _thirdTxtFormatItem = "Album";

    public IReadOnlyList<string> TxtFormatItems { get; } = new[] { "Title", "Artist", "Album" };

    public string FirstTxtFormatItem
    {
        get => _firstTxtFormatItem;
        set => this.RaiseAndSetIfChanged(ref _firstTxtFormatItem, value);
    }

    public string SecondTxtFormatItem
    {
        get => _secondTxtFormatItem;
        set => this.RaiseAndSetIfChanged(ref _secondTxtFormatItem, value);
    }

    public string ThirdTxtFormatItem
    {
        get => _thirdTxtFormatItem;
        set => this.RaiseAndSetIfChanged(ref _thirdTxtFormatItem, value);
    }

}
