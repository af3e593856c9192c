using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// An automatic retry as the transfer settings list it, and whether the current preset allows it.
/// </summary>
public class AutoRetryActionItem
{
    public AutoRetryAction AutoRetryAction { get; set; } = new();

    public bool IsAutoRetryPossible { get; set; } = true;

}
