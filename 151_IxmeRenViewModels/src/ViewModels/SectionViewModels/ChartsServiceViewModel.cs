using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A chart source (a service whose charts can be read) on the charts page: its charts, each read by its reader
/// when it is opened, and the page that picking the source opens (its charts' tiles, or a page of its own).
/// </summary>
public class ChartsServiceViewModel : ViewModelBase
{
    public ChartsServiceViewModel()
    {
    }

    public ChartsServiceViewModel(string name, string image, string url, params (string Title, Func<Task<ImportedContent>> Read)[] charts)
    {
        Name = name;
        Image = image;
        Url = url;
        foreach (var (title, read) in charts)
        {
            Charts.Add(new ChartTracksTabViewModel(title, read, image));
        }
    }

    public string Name { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

    public List<ChartTracksTabViewModel> Charts { get; } = new();

    /// <summary>
    /// The page that picking the source opens.
    /// </summary>
    public string PageKey { get; set; } = "ChartsTabPage";

    public override string ToString() => Name;
}
