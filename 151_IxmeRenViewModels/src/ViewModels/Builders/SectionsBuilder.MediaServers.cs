using System.Collections.Generic;
using IxmeRen.Lib.Emby;
using IxmeRen.Lib.Jellyfin;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

namespace IxmeRen.ViewModels.ViewModels.Builders;

public static partial class SectionsBuilder
{
    /// <summary>
    /// The media servers: Plex (001), Emby (050) and Jellyfin (066) on 013, Universal Media Server (036) and the
    /// Sonos speakers of the network (097).
    /// </summary>
    static partial void AddMediaServerSections(List<SectionViewModelBase> sections)
    {
        sections.Add(new PlexSectionViewModel());
        sections.Add(new EmbyJellyfinSectionViewModel("Emby", () => new EmbyApi(), "EmbyHelpPage"));
        sections.Add(new EmbyJellyfinSectionViewModel("Jellyfin", () => new JellyfinApi(), "JellyfinHelpPage"));
        sections.Add(new UniversalMediaServerSectionViewModel());
        sections.Add(new SonosSectionViewModel());
    }
}
