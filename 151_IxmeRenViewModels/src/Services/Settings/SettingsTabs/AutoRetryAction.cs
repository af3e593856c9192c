using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// What a transfer retries on its own when a search fails.
/// </summary>
public class AutoRetryAction : IxmeRen.ViewModels.ViewModels.ViewModelBase
{
    private bool _isActive;

    public string Text { get; set; } = string.Empty;

    public string TipText { get; set; } = string.Empty;

    public bool IsActive
    {
        get => _isActive;
        set => this.RaiseAndSetIfChanged(ref _isActive, value);
    }

}
