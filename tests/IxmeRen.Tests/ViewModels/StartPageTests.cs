/*
 * Checks the start page's service picker. Search text narrows the groups to the services whose
 * names match, and picking a service hands it to the callback given to StartViewModel.
 */
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using Xunit;

namespace IxmeRen.Tests.ViewModels;

public class StartPageTests
{
    /// <summary>
    /// A section with nothing but its name, which is enough for the picker.
    /// </summary>
    private sealed class Section : SectionViewModelBase
    {
        public Section(string name) : base(name)
        {
        }
    }

    [Fact]
    public async Task SearchNarrowsTheGroupsAndPickingAServiceOpensIt()
    {
        SectionViewModelBase opened = null;
        var start = new StartViewModel(section =>
        {
            opened = section;
            return Task.CompletedTask;
        });
        var spotify = new Section("Spotify");
        start.SetGroups(new[]
        {
            new ServicesGroup("Music services", new SectionViewModelBase[] { spotify, new Section("Deezer") }),
            new ServicesGroup("Files", new SectionViewModelBase[] { new Section("CSV") })
        });

        start.SearchText = "spot";
        // The groups are copied as a title and joined names now, because clearing the search
        // changes ServicesGroups.
        var found = start.ServicesGroups.Select(g => (g.Title, string.Join(",", g.Services.Select(s => s.Name)))).ToList();
        start.SearchText = string.Empty;
        await start.SelectServiceCommand.Execute(spotify);

        // "spot" matches "Spotify" regardless of case, and the Files group, left with no match, is
        // dropped.
        Assert.Equal(new[] { ("Music services", "Spotify") }, found);
        Assert.Equal(2, start.ServicesGroups.Count);
        Assert.Same(spotify, opened);
    }
}
