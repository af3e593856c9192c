/*
 * One row of SortPriorityHelper's version table: keywords looked for in titles and albums, the
 * TrackKeywords flag they set, a priority for scoring, and an optional settings option.
 */
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.SharedAbstractions.Enums;
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.Models;

public class TrackVersionModel
{
    public List<string> Keywords { get; } = new List<string>();

    public TrackKeywords TrackVersion { get; }

    public int Priority { get; }

    public SettingsOptionType OptionType { get; }

    public TrackVersionModel(List<string> keywords, TrackKeywords trackVersion, int priority, SettingsOptionType optionType = SettingsOptionType.None)
    {
        // The caller's list replaces the empty initializer list, and the same instance is stored.
        Keywords = keywords;
        TrackVersion = trackVersion;
        Priority = priority;
        OptionType = optionType;
    }
}
