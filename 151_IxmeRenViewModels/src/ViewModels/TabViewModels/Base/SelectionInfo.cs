using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// The count of items selected in a tab, as text for the command bar (empty when none is).
/// </summary>
public class SelectionInfo : ReactiveObject
{
    private int _count;

    public int Count
    {
        get => _count;
        set
        {
            this.RaiseAndSetIfChanged(ref _count, value);
            this.RaisePropertyChanged(nameof(Text));
        }
    }

    public string Text => Count > 0 ? Count + " selected" : string.Empty;
}
