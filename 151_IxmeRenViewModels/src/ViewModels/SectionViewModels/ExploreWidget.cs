using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A tile of the explore page: a song (its image, and the section it opens as its content), or a section's row of
/// its playlists (it has no content; opening a playlist opens it in its section).
/// </summary>
public class ExploreWidget : TabWithTracksViewModelBase
{
    public ExploreWidget(string name, SectionViewModelBase section) : base(name, "PlaylistsTab")
    {
        Section = section;
    }

    public string Name
    {
        get => Title;
        set => Title = value;
    }

    public string Image { get; set; } = string.Empty;

    /// <summary>
    /// What the tile opens (a song's section).
    /// </summary>
    public object Content { get; set; }

    /// <summary>
    /// The section whose library the tile is from.
    /// </summary>
    public SectionViewModelBase Section { get; }

    /// <summary>
    /// A row's playlist opens in its section: the section's page, the tab that holds it, its tracks.
    /// </summary>
    protected override async Task OpenItemAsync(IxmeRenWithTracksBase item)
    {
        if (item == null || MainViewModel == null)
        {
            return;
        }

        await MainViewModel.OpenSectionAsync(Section);
        var tab = Section.Tabs.OfType<TabWithTracksViewModelBase>().FirstOrDefault(x => x.MediaItems.Contains(item));
        if (tab != null)
        {
            await Section.SelectTabAsync(tab);
            await tab.SelectPlaylistCommand.Execute(item);
        }
    }
}
