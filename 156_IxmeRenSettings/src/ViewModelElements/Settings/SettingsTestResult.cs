using Avalonia.Media;

namespace IxmeRen.Settings.ViewModelElements.Settings;

/// <summary>
/// One row of the settings tester (SettingsTesterPage.axaml): the setting's caption, the user's value, the server's
/// value, the data it was tested on and the check's status, each in the colour that marks it as matching or not.
/// </summary>
public class SettingsTestResult
{
    public string Caption { get; set; }

    public string UserName { get; set; }

    public IBrush UserNameColor { get; set; }

    public string ServerName { get; set; }

    public IBrush ServerColor { get; set; }

    public string Data { get; set; }

    public IBrush DataColor { get; set; }

    public string Status { get; set; }

    public IBrush MainColor { get; set; }
}
