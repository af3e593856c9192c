using ReactiveUI;

namespace IxmeRen.ViewModels.Models.MusicItems.Base;

/// <summary>
/// What every music item shown in the views has: an id, a title, links and the selection state.
/// </summary>
public class IxmeRenModelBase : ReactiveObject
{
    private string _title = string.Empty;
    private string _imageUrl = string.Empty;
    private bool _isSelected;

    public string Id { get; set; } = string.Empty;

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public string Description { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

    public string ImageUrl
    {
        get => _imageUrl;
        set
        {
            this.RaiseAndSetIfChanged(ref _imageUrl, value);
            this.RaisePropertyChanged(nameof(MediaImageUrl));
        }
    }

    public string MediaImageUrl => ImageUrl;

    public bool IsSelected
    {
        get => _isSelected;
        set => this.RaiseAndSetIfChanged(ref _isSelected, value);
    }

    public override string ToString() => Title;
}
