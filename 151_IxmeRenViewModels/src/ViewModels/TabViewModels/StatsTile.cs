using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A figure of the statistics shown as a tile (for example the count of transferred tracks), and what the tile
/// opens: the plot of the figure, or a page.
/// </summary>
public class StatsTile : ViewModelBase
{
    private string _title = string.Empty;
    private string _value = string.Empty;
    private string _description = string.Empty;
    private string _iconClass = string.Empty;

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public string Value
    {
        get => _value;
        set => this.RaiseAndSetIfChanged(ref _value, value);
    }

    public string Description
    {
        get => _description;
        set => this.RaiseAndSetIfChanged(ref _description, value);
    }

    public string IconClass
    {
        get => _iconClass;
        set => this.RaiseAndSetIfChanged(ref _iconClass, value);
    }

    /// <summary>
    /// The plot that the tile opens.
    /// </summary>
    public TabViewModelBase Tab { get; set; }

    /// <summary>
    /// The page that the tile opens where it has no plot.
    /// </summary>
    public string PageKey { get; set; }
}
