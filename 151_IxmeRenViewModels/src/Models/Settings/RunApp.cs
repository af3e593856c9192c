using System;

namespace IxmeRen.ViewModels.Models.Settings;

/// <summary>
/// How the program has been started: the first start and the count of starts.
/// </summary>
public class RunApp
{
    public DateTime FirstRun { get; set; } = DateTime.Now;

    public int RunsCount { get; set; }

    /// <summary>
    /// Whether the program starts with the system to run the automatic syncs in the background.
    /// </summary>
    public bool StartWithSystem { get; set; }
}
