/*
 * Appends the streaming-service sections to the given list, creating a new instance on each call,
 * in the order written. Every constructor here takes no argument except two types. Each of those
 * is built twice with opposite flags, so one type yields two separate sections.
 */
using System.Collections.Generic;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// The streaming services whose client a part holds: a section each, signed in as the client asks.
/// </summary>
public static partial class SectionsBuilder
{
    /// <summary>
    /// Nothing is filtered or deduplicated: each call adds exactly one section.
    /// </summary>
    static partial void AddServiceSections(List<SectionViewModelBase> sections)
    {
        sections.Add(new AppleMusicSectionViewModel());
        sections.Add(new AmazonMusicSectionViewModel());
        sections.Add(new TidalSectionViewModel());
        // The same type is built with true, then false, giving two distinct sections; what the
        // flag changes is decided inside that type.
        sections.Add(new YouTubeSectionViewModel(true));
        sections.Add(new YouTubeSectionViewModel(false));
        sections.Add(new ShazamSectionViewModel());
        sections.Add(new DiscogsSectionViewModel());
        sections.Add(new AnghamiSectionViewModel());
        sections.Add(new AudiomackSectionViewModel());
        sections.Add(new AudiusSectionViewModel());
        sections.Add(new BandcampSectionViewModel());
        // Here the flags run false, then true, the reverse of the pair above.
        sections.Add(new BbcSectionViewModel(false));
        sections.Add(new BbcSectionViewModel(true));
        sections.Add(new BeatportSectionViewModel());
        sections.Add(new BeatSourceSectionViewModel());
        sections.Add(new DailymotionSectionViewModel());
        sections.Add(new DiFmSectionViewModel());
        sections.Add(new EightTracksSectionViewModel());
        sections.Add(new HearthisAtSectionViewModel());
        sections.Add(new HungamaSectionViewModel());
        sections.Add(new JamendoSectionViewModel());
        sections.Add(new JangoSectionViewModel());
        sections.Add(new JooxSectionViewModel());
        sections.Add(new LetrasSectionViewModel());
        sections.Add(new LiveOneSectionViewModel());
        sections.Add(new SeratoSectionViewModel());
        sections.Add(new SevenDigitalSectionViewModel());
        sections.Add(new TuneFindSectionViewModel());
        sections.Add(new VirtualDjSectionViewModel());
        sections.Add(new WynkSectionViewModel());
        sections.Add(new ZvooqSectionViewModel());
    }
}
