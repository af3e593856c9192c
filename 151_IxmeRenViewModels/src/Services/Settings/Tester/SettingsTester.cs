using IxmeRen.Settings.ViewModelElements.Settings;
using IxmeRen.ViewModels.ViewModels;

namespace IxmeRen.ViewModels.Services.Settings.Tester;

/// <summary>
/// The settings tester: the result row and the test track that its pages show. Running the tests belongs to the
/// settings job.
/// </summary>
public class SettingsTester : ViewModelBase
{
    private SettingsTestResult _selectedResult;
    private ComparingTestTrackItem _lastfmPrefix;

    public SettingsTestResult SelectedResult
    {
        get => _selectedResult;
        set => SetProperty(ref _selectedResult, value);
    }

    /// <summary>
    /// The test track that SettingsTesterTrackPage compares: its own row and the tracks compared with it.
    /// </summary>
    public ComparingTestTrackItem LastfmPrefix
    {
        get => _lastfmPrefix;
        set => SetProperty(ref _lastfmPrefix, value);
    }
}
