using ReactiveUI;

namespace IxmeRen.ViewModels.Models.Filter;

/// <summary>
/// A value that a column filter offers, and whether it is checked.
/// </summary>
public class FilterItem : ReactiveObject
{
    private bool _isChecked;

    public string Name { get; set; } = string.Empty;

    public object Value { get; set; }

    public bool IsChecked
    {
        get => _isChecked;
        set => this.RaiseAndSetIfChanged(ref _isChecked, value);
    }
}
