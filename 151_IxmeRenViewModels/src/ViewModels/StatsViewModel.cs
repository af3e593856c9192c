using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The statistics page: the sections with a library to see statistics of. Picking one opens its statistics on
/// the stats tab page ("TopStatsTab"), which shows the main view's selected tab: the page's section is a holder
/// of the picked section's statistics tab, selected in the side bar while the page is open.
/// </summary>
public class StatsViewModel : Base.StartViewModelBase
{
    public HelpViewModel LinkOpener { get; } = new();

    /// <summary>
    /// Whether a section has a library to count: a tab of media items, and not a catalogue or a page of the program.
    /// </summary>
    public static bool HasLibrary(SectionViewModelBase section) =>
        section.Group != ServicesGroupKind.Catalogues && section.Tabs.Any(x => x is TabWithTracksViewModelBase);

    protected override async Task SelectServiceAsync(SectionViewModelBase section)
    {
        var main = GlobalContainer.MainVm;
        if (section == null || main == null)
        {
            return;
        }

        // A section that needs a sign-in shows it first, as where it is opened.
        if (section.RequiresSignIn)
        {
            await main.OpenSectionAsync(section);
            return;
        }

        var stats = new StatsSection(section);
        main.SelectedSidebarItem = stats;
        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(stats.PageKey);
        await stats.SelectTabAsync(stats.Tabs[0]);
    }

    /// <summary>
    /// The statistics of a section as a section of their own: its one tab is the statistics tab.
    /// </summary>
    private sealed class StatsSection : SectionViewModelBase
    {
        public StatsSection(SectionViewModelBase section) : base(section.Name, section.Group)
        {
            LogoKey = section.LogoKey;
            SmallLogoKey = section.SmallLogoKey;
            LeftSideBarLogoKey = section.LeftSideBarLogoKey;
            Tabs.Add(new StatsSectionTabViewModel(section));
        }

        public override string PageKey => "TopStatsTab";
    }
}
