using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models;

/// <summary>
/// How much the user has transferred, kept in the program's folder: the trial's limits and the
/// statistics read it.
/// </summary>
public class Tracker
{
    public int TransfersCount { get; set; }

    public int TransferredTracksCount { get; set; }

    /// <summary>
    /// Transferred tracks per destination service.
    /// </summary>
    public Dictionary<string, int> TracksByService { get; set; } = new();

    /// <summary>
    /// The day (yyyy-MM-dd) whose tracks a trial counts, and how many it searched that day.
    /// </summary>
    public string TrialDay { get; set; } = string.Empty;

    public int TrialDayTracksCount { get; set; }
}
