using ReactiveUI;

namespace IxmeRen.ViewModels.Models.MusicItems.Base;

/// <summary>
/// A music item in a list where the user picks some of them (export, preview, target choice):
/// the selection belongs to the list, not to the item.
/// </summary>
public class SelectableIxmeRenModel : ReactiveObject
{
    private bool _isSelected;

    public SelectableIxmeRenModel(IxmeRenModelBase model, bool isSelected = false)
    {
        Model = model;
        _isSelected = isSelected;
    }

    public IxmeRenModelBase Model { get; }

    public bool IsSelected
    {
        get => _isSelected;
        set => this.RaiseAndSetIfChanged(ref _isSelected, value);
    }
}
