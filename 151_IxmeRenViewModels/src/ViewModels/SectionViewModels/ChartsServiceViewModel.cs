using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A chart source (a service whose charts can be read) on the charts page.
/// </summary>
public class ChartsServiceViewModel : ViewModelBase
{
    public string Name { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

}
