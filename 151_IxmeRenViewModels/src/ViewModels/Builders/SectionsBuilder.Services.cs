using System.Collections.Generic;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// The streaming services whose client a part holds: a section each, signed in as the client asks.
/// </summary>
public static partial class SectionsBuilder
{
    static partial void AddServiceSections(List<SectionViewModelBase> sections)
    {
        sections.Add(new JangoSectionViewModel());
        sections.Add(new AmazonMusicSectionViewModel());
        sections.Add(new SevenDigitalSectionViewModel());
        sections.Add(new JooxSectionViewModel());
        sections.Add(new SeratoSectionViewModel());
        sections.Add(new DailymotionSectionViewModel());
        sections.Add(new JamendoSectionViewModel());
    }
}
