using System;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// What a transfer retries on its own when a search fails (the switch of the retries, and each word that a
/// retry leaves out): a setting, shown with its text and tip.
/// </summary>
public class AutoRetryAction : IxmeRenSettingsOption
{
    public AutoRetryAction()
    {
        this.WhenAnyValue(x => x.Checked).Subscribe(_ => this.RaisePropertyChanged(nameof(IsActive)));
    }

    public string Text
    {
        get => Display;
        set => Display = value;
    }

    public string TipText
    {
        get => DisplayName;
        set => DisplayName = value;
    }

    public bool IsActive
    {
        get => Checked;
        set => Checked = value;
    }
}
