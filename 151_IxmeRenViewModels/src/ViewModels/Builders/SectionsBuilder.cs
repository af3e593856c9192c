using System.Collections.Generic;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// Makes the program's sections, one per service, file format and web source that a part reads or writes;
/// each kind of section is added by its own part of this class.
/// </summary>
public static partial class SectionsBuilder
{
    public static List<SectionViewModelBase> Build()
    {
        var sections = new List<SectionViewModelBase>();
        AddServiceSections(sections);
        AddMediaServerSections(sections);
        AddDjSections(sections);
        AddFileSections(sections);
        AddWebUrlSections(sections);
        return sections;
    }

    static partial void AddServiceSections(List<SectionViewModelBase> sections);

    static partial void AddMediaServerSections(List<SectionViewModelBase> sections);

    static partial void AddDjSections(List<SectionViewModelBase> sections);

    static partial void AddFileSections(List<SectionViewModelBase> sections);

    static partial void AddWebUrlSections(List<SectionViewModelBase> sections);
}
