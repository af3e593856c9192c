using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The start page: the sections to read a library from. Picking one opens it (the main view model
/// selects it in the side bar and shows its page).
/// </summary>
public class StartViewModel : StartViewModelBase
{
    private readonly Func<SectionViewModelBase, Task> _openSection;

    public StartViewModel(Func<SectionViewModelBase, Task> openSection)
    {
        _openSection = openSection;
    }

    protected override Task SelectServiceAsync(SectionViewModelBase section)
    {
        return section == null ? Task.CompletedTask : _openSection(section);
    }
}
