using System.Collections.Generic;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;

namespace IxmeRen.ViewModels.ViewModels.Builders;

public static partial class SectionsBuilder
{
    /// <summary>
    /// The DJ programs' library files as destinations: Rekordbox XML (107), Traktor NML (140), Serato crates (027),
    /// MediaMonkey's database (054), Samsung Music's .smpl (072) and a CSV for djay Pro (062).
    /// </summary>
    static partial void AddDjSections(List<SectionViewModelBase> sections)
    {
        sections.Add(new RekordboxSectionViewModel());
        sections.Add(new TraktorSectionViewModel());
        sections.Add(new SeratoSectionViewModel());
        sections.Add(new MediaMonkeySectionViewModel());
        sections.Add(new SamsungMusicSectionViewModel());
        sections.Add(new DjayProSectionViewModel());
    }
}
