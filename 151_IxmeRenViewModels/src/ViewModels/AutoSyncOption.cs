using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// An option of a new automatic sync (for example to remove at the destination what was removed at the source).
/// </summary>
public class AutoSyncOption : ViewModelBase
{
    private bool _isSelected;

    /// <summary>
    /// What a sync keeps of the option when it is ticked.
    /// </summary>
    public string Key { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public bool IsSelected
    {
        get => _isSelected;
        set => this.RaiseAndSetIfChanged(ref _isSelected, value);
    }

}
