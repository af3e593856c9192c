using System.Collections.Generic;
using IxmeRen.Abstractions.OnlineProviders;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// A group of sections on a start page (for example "Music services", "Files", "Web URLs"): its
/// title, the style of its tiles and the sections in it.
/// </summary>
public class ServicesGroup
{
    public ServicesGroup(string title, IEnumerable<SectionViewModelBase> services,
        ServiceGroupStyleKey styleKey = ServiceGroupStyleKey.Normal)
    {
        Title = title;
        Services = new List<SectionViewModelBase>(services);
        StyleKey = styleKey;
    }

    public string Title { get; }

    public bool IsTitleVisible => !string.IsNullOrEmpty(Title);

    /// <summary>
    /// Style class of the group's panel.
    /// </summary>
    public string ClassName => StyleKey.ToString();

    public ServiceGroupStyleKey StyleKey { get; }

    public IReadOnlyList<SectionViewModelBase> Services { get; }
}
